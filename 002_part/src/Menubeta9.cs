/*
 * Draws a fixed-pixel button "Scene 10" that loads scene index 10.
 */
using UnityEngine;

[System.Serializable]
public class Menubeta9: MonoBehaviour
{
	public Menubeta9 ()
	{
	}

	public virtual void OnGUI ()
	{
		if (GUI.Button (new Rect (600, 140, 100, 50), "Scene 10"))
			Application.LoadLevel (10);
	}

}
