using UnityEngine;

[System.Serializable]
public class back2 : UnityEngine.MonoBehaviour {
	// Update is called once per frame
	public virtual void Update ()
	{
		// The scene name must match a scene in the build settings, or loading fails.
		if (Input.GetKeyDown(KeyCode.Escape))
		Application.LoadLevel("Championship2");
	}

	public virtual void Main ()
	{
	}
}
