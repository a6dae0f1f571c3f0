/*
 * Draws a fixed-pixel button "Scene 12" that loads scene index 12.
 */
using UnityEngine;

[System.Serializable]
public class Menubeta11: MonoBehaviour
{
	public Menubeta11 ()
	{
	}

	public virtual void OnGUI ()
	{
		if (GUI.Button (new Rect (1000, 140, 100, 50), "Scene 12"))
			Application.LoadLevel (12);
	}

}
