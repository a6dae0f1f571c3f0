/*
 * Draws a fixed-pixel button "Scene 3" that loads scene index 3.
 */
using UnityEngine;

[System.Serializable]
public class Menubeta2: MonoBehaviour
{
	public Menubeta2 ()
	{
	}

	public virtual void OnGUI ()
	{
		if (GUI.Button (new Rect (400, 40, 100, 50), "Scene 3"))
			Application.LoadLevel (3);
	}

}
