/*
 * Draws a fixed-pixel button "Scene 20" that loads scene index 20.
 */
using UnityEngine;

[System.Serializable]
public class Menubeta19: MonoBehaviour
{
	public Menubeta19 ()
	{
	}

	public virtual void OnGUI ()
	{
		if (GUI.Button (new Rect (200, 340, 100, 50), "Scene 20"))
			Application.LoadLevel (20);
	}

}
