/*
 * Each frame, pressing Escape loads the scene whose name is in Level.
 */
using UnityEngine;

[System.Serializable]
public class Back: MonoBehaviour
{
	public string Level;

	public Back ()
	{
	}

	public virtual void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape))
			Application.LoadLevel (Level);
	}

}
