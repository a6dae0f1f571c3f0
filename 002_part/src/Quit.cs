/*
 * Each frame, pressing Escape quits the running application.
 */
using UnityEngine;

[System.Serializable]
public class Quit: MonoBehaviour
{
	public Quit ()
	{
	}

	public virtual void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape))
			Application.Quit ();
	}
}
