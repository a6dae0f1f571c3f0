/*
 * Draws a fixed-pixel button "Scene 15" that loads scene index 15.
 */
using UnityEngine;

[System.Serializable]
public class Menubeta14: MonoBehaviour
{
	public Menubeta14 ()
	{
	}

	public virtual void OnGUI ()
	{
		if (GUI.Button (new Rect (400, 240, 100, 50), "Scene 15"))
			Application.LoadLevel (15);
	}

}
