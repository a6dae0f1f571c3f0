/*
 * Main loads the scene whose name is held in LoadLevel.
 */
using UnityEngine;

[System.Serializable]
public class SceneTOScene : MonoBehaviour
{
	public string LoadLevel;
	
	public SceneTOScene ()
	{
	}
	
	public virtual void Main ()
	{
		Application.LoadLevel (LoadLevel);
	}
}
