/*
 * Draws a fixed-pixel button "Scene 5" that loads scene index 5.
 */
using UnityEngine;

[System.Serializable]
public class Menubeta4: MonoBehaviour
{
	public Menubeta4 ()
	{
	}

	public virtual void OnGUI ()
	{
		if (GUI.Button (new Rect (800, 40, 100, 50), "Scene 5"))
			Application.LoadLevel (5);
	}

}
