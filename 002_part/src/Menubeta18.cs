/*
 * Draws a fixed-pixel button "Scene 19" that loads scene index 19.
 */
using UnityEngine;

[System.Serializable]
public class Menubeta18: MonoBehaviour
{
	public Menubeta18 ()
	{
	}

	public virtual void OnGUI ()
	{
		if (GUI.Button (new Rect (20, 340, 100, 50), "Scene 19"))
			Application.LoadLevel (19);
	}

}
