/*
 * Draws a fixed-pixel button "Scene 4" that loads scene index 4.
 */
using UnityEngine;

[System.Serializable]
public class Menubeta3: MonoBehaviour
{
	public Menubeta3 ()
	{
	}

	public virtual void OnGUI ()
	{
		if (GUI.Button (new Rect (600, 40, 100, 50), "Scene 4"))
			Application.LoadLevel (4);
	}

}
