/*
 * Draws a fixed-pixel button "Scene 18" that loads scene index 18.
 */
using UnityEngine;

[System.Serializable]
public class Menubeta17: MonoBehaviour
{
	public Menubeta17 ()
	{
	}

	public virtual void OnGUI ()
	{
		if (GUI.Button (new Rect (1000, 240, 100, 50), "Scene 18"))
			Application.LoadLevel (18);
	}

}
