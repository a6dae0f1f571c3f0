/*
 * Draws a fixed-pixel button "Scene 17" that loads scene index 17.
 */
using UnityEngine;

[System.Serializable]
public class Menubeta16: MonoBehaviour
{
	public Menubeta16 ()
	{
	}

	public virtual void OnGUI ()
	{
		if (GUI.Button (new Rect (800, 240, 100, 50), "Scene 17"))
			Application.LoadLevel (17);
	}

}
