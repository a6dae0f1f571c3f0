/*
 * Draws a fixed-pixel button "Scene 1" that loads scene index 1.
 */
using UnityEngine;

[System.Serializable]
public class Menubeta: MonoBehaviour
{
	public Menubeta ()
	{
	}

	public virtual void OnGUI ()
	{
		if (GUI.Button (new Rect (20, 40, 100, 50), "Scene 1"))
			Application.LoadLevel (1);
	}

}
