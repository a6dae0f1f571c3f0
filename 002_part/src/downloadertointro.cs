/*
 * Draws the Season_01 texture as a button, skinned by MenuSkin, and opens a fixed web address when
 * it is clicked.
 */
using UnityEngine;

[System.Serializable]
public class downloadertointro: MonoBehaviour
{
	public GUISkin MenuSkin;
	
	public Texture2D Season_01;
	public float Season_01Width;
	public float Season_01Height;
	
	public Texture2D Season_02;
	public float Season_02Width;
	public float Season_02Height;
	
	public downloadertointro ()
	{
		Season_01Width = 100;
		Season_01Height = 100;
		Season_02Width = 100;
		Season_02Height = 100;
	}

	public virtual void OnGUI ()
	{
		GUI.skin = MenuSkin;
		// Places the button at 45% of the free horizontal space and 25% of the free vertical
		// space; for example, a width of 1280 gives x (1280 - 100) * 0.45 = 531.
		if (GUI.Button (new Rect ((Screen.width - Season_01Width) * 0.45f, (Screen.height - Season_01Height) * 0.25f, Season_01Width, Season_01Height), Season_01))
			Application.OpenURL ("http://jalranor.example/main.6.com.JalraNor.TankDefenseHD.obb");
	}

}
