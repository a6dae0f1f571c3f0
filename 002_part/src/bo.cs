/*
 * Draws two textured buttons centred horizontally, the upper one loading the Championship scene
 * and the lower one loading the FreeDriveMenue scene.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable()]
public class bo : MonoBehaviour
{
    public GUISkin MenuSkin;

    public Texture2D Season_01;

    public float Season_01Width;

    public float Season_01Height;

    public Texture2D Season_02;

    public float Season_02Width;

    public float Season_02Height;

    /// <summary>
    /// Serialized values set in the inspector replace these 100-pixel defaults.
    /// </summary>
    public bo()
    {
        Season_01Width = 100;
        Season_01Height = 100;
        Season_02Width = 100;
        Season_02Height = 100;
    }

    public virtual void OnGUI()
    {
        GUI.skin = MenuSkin;
        // The 0.5 factor centres each button whatever its width. On a 720-high screen the upper
        // button starts at 620 * 0.3 = 186 and the lower at 620 * 0.8 = 496.
        if (GUI.Button(new Rect((Screen.width - Season_01Width) * 0.5f, (Screen.height - Season_01Height) * 0.3f, Season_01Width, Season_01Height), Season_01))
        {
            Application.LoadLevel("Championship");
        }
        if (GUI.Button(new Rect((Screen.width - Season_02Width) * 0.5f, (Screen.height - Season_02Height) * 0.8f, Season_02Width, Season_02Height), Season_02))
        {
            Application.LoadLevel("FreeDriveMenue");
        }
    }

    public virtual void Main()
    {
    }
}
