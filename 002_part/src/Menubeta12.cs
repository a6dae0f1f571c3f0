/*
 * Draws a fixed-pixel button "Scene 13" that loads scene index 13.
 */
using UnityEngine;

[System.Serializable]
public class Menubeta12: MonoBehaviour
{
	public Menubeta12 ()
	{
	}

	public virtual void OnGUI ()
	{
		if (GUI.Button (new Rect (20, 240, 100, 50), "Scene 13"))
			Application.LoadLevel (13);
	}

}
