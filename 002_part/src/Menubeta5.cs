/*
 * Draws a fixed-pixel button "Scene 6" that loads scene index 6.
 */
using UnityEngine;

[System.Serializable]
public class Menubeta5: MonoBehaviour
{
	public Menubeta5 ()
	{
	}

	public virtual void OnGUI ()
	{
		if (GUI.Button (new Rect (1000, 40, 100, 50), "Scene 6"))
			Application.LoadLevel (6);
	}

}
