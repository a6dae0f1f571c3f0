/*
 * Draws a styled, screen-scaled button each GUI pass and opens the address held in URL when it is
 * clicked.
 */
using UnityEngine;

[System.Serializable]
public class OpenURL: MonoBehaviour
{
	public Rect btnPosition;

	public GUIStyle styleBtn;

	public string URL;

	public OpenURL ()
	{
	}

	public virtual void OnGUI ()
	{
		if (GUI.Button (new Rect (btnPosition.x * Screen.width, btnPosition.y * Screen.height, btnPosition.width * Screen.width, btnPosition.height * Screen.width), string.Empty, styleBtn))
			Application.OpenURL (URL);
	}
}
