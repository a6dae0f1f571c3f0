/*
 * Draws a fixed-pixel button "Scene 11" that loads scene index 11.
 */
using UnityEngine;

[System.Serializable]
public class Menubeta10: MonoBehaviour
{
	public Menubeta10 ()
	{
	}

	public virtual void OnGUI ()
	{
		if (GUI.Button (new Rect (800, 140, 100, 50), "Scene 11"))
			Application.LoadLevel (11);
	}

}
