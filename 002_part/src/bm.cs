/*
 * Draws two textured buttons near the bottom of the screen that load the scene named Level or the
 * scene named Help when pressed.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable()]
public class bm : MonoBehaviour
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
    public bm()
    {
        Season_01Width = 100;
        Season_01Height = 100;
        Season_02Width = 100;
        Season_02Height = 100;
    }

    public virtual void OnGUI()
    {
        GUI.skin = MenuSkin;
        // Positions scale with the space left after each button's size. At 1280 by 720 this button
        // sits at x = 1180 * 0.15 = 177 and the next at 1180 * 0.4 = 472, both at y = 620 * 0.95 =
        // 589.
        if (GUI.Button(new Rect((Screen.width - Season_01Width) * 0.15f, (Screen.height - Season_01Height) * 0.95f, Season_01Width, Season_01Height), Season_01))
        {
            Application.LoadLevel("Level");
        }
        if (GUI.Button(new Rect((Screen.width - Season_02Width) * 0.4f, (Screen.height - Season_02Height) * 0.95f, Season_02Width, Season_02Height), Season_02))
        {
            Application.LoadLevel("Help");
        }
    }

    public virtual void Main()
    {
    }
}
