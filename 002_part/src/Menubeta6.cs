/*
 * Draws a fixed-pixel button "Scene 7" that loads scene index 7.
 */
using UnityEngine;

[System.Serializable]
public class Menubeta6: MonoBehaviour
{
	public Menubeta6 ()
	{
	}

	public virtual void OnGUI ()
	{
		if (GUI.Button (new Rect (20, 140, 100, 50), "Scene 7"))
			Application.LoadLevel (7);
	}

}
