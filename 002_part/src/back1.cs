using UnityEngine;

[System.Serializable]
public class back1 : UnityEngine.MonoBehaviour {
	// Update is called once per frame
	public virtual void Update ()
	{
	// GetKeyDown is true only in the frame the key goes down, so holding Escape loads once.
	if (Input.GetKeyDown(KeyCode.Escape))
		Application.LoadLevel("Startgame");
	}

	public virtual void Main ()
	{
	}
}
