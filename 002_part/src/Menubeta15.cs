/*
 * Draws a fixed-pixel button "Scene 16" that loads scene index 16.
 */
using UnityEngine;

[System.Serializable]
public class Menubeta15: MonoBehaviour
{
	public Menubeta15 ()
	{
	}

	public virtual void OnGUI ()
	{
		if (GUI.Button (new Rect (600, 240, 100, 50), "Scene 16"))
			Application.LoadLevel (16);
	}

}
