/*
 * Draws a fixed-pixel button "Scene 9" that loads scene index 9.
 */
using UnityEngine;

[System.Serializable]
public class Menubeta8: MonoBehaviour
{
	public Menubeta8 ()
	{
	}

	public virtual void OnGUI ()
	{
		if (GUI.Button (new Rect (400, 140, 100, 50), "Scene 9"))
			Application.LoadLevel (9);
	}

}
