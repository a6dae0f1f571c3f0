/*
 * Draws a fixed-pixel button "Scene 14" that loads scene index 14.
 */
using UnityEngine;

[System.Serializable]
public class Menubeta13: MonoBehaviour
{
	public Menubeta13 ()
	{
	}

	public virtual void OnGUI ()
	{
		if (GUI.Button (new Rect (200, 240, 100, 50), "Scene 14"))
			Application.LoadLevel (14);
	}

}
