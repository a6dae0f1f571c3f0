/*
 * Draws a styled button whose rectangle is scaled from btnPosition by the screen size, and opens a
 * fixed web address in the system browser when it is clicked.
 */
using UnityEngine;

[System.Serializable]
public class Download: MonoBehaviour
{
	public Rect btnPosition;
	
	public GUIStyle styleBtn;
	
	public Download ()
	{
	}	
	public virtual void OnGUI ()
	{
		if (GUI.Button (new Rect (btnPosition.x * Screen.width, btnPosition.y * Screen.height, btnPosition.width * Screen.width, btnPosition.height * Screen.width), string.Empty, styleBtn))
			Application.OpenURL ("http://jalranor.example/main.9.com.JalraNor.TankDefenseHD.obb");
	}

}
