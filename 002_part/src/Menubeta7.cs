/*
 * Draws a fixed-pixel button "Scene 8" that loads scene index 8.
 */
using UnityEngine;

[System.Serializable]
public class Menubeta7: MonoBehaviour
{
	public Menubeta7 ()
	{
	}

	public virtual void OnGUI ()
	{
		if (GUI.Button (new Rect (200, 140, 100, 50), "Scene 8"))
			Application.LoadLevel (8);
	}

}
