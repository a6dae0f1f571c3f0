/*
 * Draws two textured buttons along the bottom of the screen, one loading the scene named Settings
 * and one quitting the application, which the Unity Editor ignores.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable()]
public class Guitexturclick1 : MonoBehaviour
{
    public GUISkin MenuSkin;

    public Texture2D Season_01;

    public float Season_01Width;

    public float Season_01Height;

    public Texture2D Season_02;

    public float Season_02Width;

    public float Season_02Height;

    public Guitexturclick1()
    {
        Season_01Width = 100;
        Season_01Height = 100;
        Season_02Width = 100;
        Season_02Height = 100;
    }

    public virtual void OnGUI()
    {
        GUI.skin = MenuSkin;
        // At 1280 by 720 this button sits at x = 1180 * 0.65 = 767 and the next at 1180 * 0.9 =
        // 1062, both at y = 620 * 0.95 = 589.
        if (GUI.Button(new Rect((Screen.width - Season_01Width) * 0.65f, (Screen.height - Season_01Height) * 0.95f, Season_01Width, Season_01Height), Season_01))
        {
            Application.LoadLevel("Settings");
        }
        if (GUI.Button(new Rect((Screen.width - Season_02Width) * 0.9f, (Screen.height - Season_02Height) * 0.95f, Season_02Width, Season_02Height), Season_02))
        {
            Application.Quit();
        }
    }

    public virtual void Main()
    {
    }
}
