/*
 * Draws a fixed-pixel button "Scene 2" that loads scene index 2.
 */
using UnityEngine;

[System.Serializable]
public class Menubeta1: MonoBehaviour
{
	public Menubeta1 ()
	{
	}

	public virtual void OnGUI ()
	{
		if (GUI.Button (new Rect (200, 40, 100, 50), "Scene 2"))
			Application.LoadLevel (2);
	}

}
