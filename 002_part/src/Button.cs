/*
 * Draws a styled, screen-scaled button each GUI pass, and loads the scene named in LoadLevel when
 * it is clicked.
 */
using UnityEngine;

[System.Serializable]
public class Button: MonoBehaviour
{
	/// <summary>
	/// Holds fractions of the screen size: x and width are multiplied by Screen.width, and y by
	/// Screen.height.
	/// </summary>
	public Rect btnPosition;

	public GUIStyle styleBtn;

	public string LoadLevel;

	public Button ()
	{
	}
 
	public virtual void OnGUI ()
	{
		if (GUI.Button (new Rect (btnPosition.x * Screen.width, btnPosition.y * Screen.height, btnPosition.width * Screen.width, btnPosition.height * Screen.width), string.Empty, styleBtn))
			Application.LoadLevel (LoadLevel);
	}
}
