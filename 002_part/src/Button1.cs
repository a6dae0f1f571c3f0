/*
 * Draws a styled, screen-scaled button each GUI pass but ignores its click result, so clicking it
 * starts nothing.
 */
using UnityEngine;

[System.Serializable]
public class Button1: MonoBehaviour
{
	public Rect btnPosition;

	public GUIStyle styleBtn;

	public Button1 ()
	{
	}

	public virtual void OnGUI ()
	{
		GUI.Button (new Rect (btnPosition.x * Screen.width, btnPosition.y * Screen.height, btnPosition.width * Screen.width, btnPosition.height * Screen.width), string.Empty, styleBtn);
	}

}
