/*
 * Draws a level-select screen of eleven textured buttons: two rows of five that load the scenes
 * named 1 to 10, and one centred button below them that loads Championship2. Each button has its
 * own texture and size fields, all defaulting to 100 pixels. Every position is a fraction of the
 * screen space left over after that button's size, so the layout scales with resolution. The
 * buttons are checked in order on each GUI pass, and a press starts loading the matching scene by
 * name.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable()]
public class Guitexturclick3 : MonoBehaviour
{
    public GUISkin MenuSkin;

    public Texture2D Season_01;

    public float Season_01Width;

    public float Season_01Height;

    public Texture2D Season_02;

    public float Season_02Width;

    public float Season_02Height;

    public Texture2D Season_03;

    public float Season_03Width;

    public float Season_03Height;

    public Texture2D Season_04;

    public float Season_04Width;

    public float Season_04Height;

    public Texture2D Season_05;

    public float Season_05Width;

    public float Season_05Height;

    public Texture2D Season_06;

    public float Season_06Width;

    public float Season_06Height;

    public Texture2D Season_07;

    public float Season_07Width;

    public float Season_07Height;

    public Texture2D Season_08;

    public float Season_08Width;

    public float Season_08Height;

    public Texture2D Season_09;

    public float Season_09Width;

    public float Season_09Height;

    public Texture2D Season_10;

    public float Season_10Width;

    public float Season_10Height;

    public Texture2D Season_11;

    public float Season_11Width;

    public float Season_11Height;

    /// <summary>
    /// Serialized inspector values replace these defaults. Keeping all buttons the same size keeps
    /// the columns evenly spaced, because each x depends on that button's own width.
    /// </summary>
    public Guitexturclick3()
    {
        Season_01Width = 100;
        Season_01Height = 100;
        Season_02Width = 100;
        Season_02Height = 100;
        Season_03Width = 100;
        Season_03Height = 100;
        Season_04Width = 100;
        Season_04Height = 100;
        Season_05Width = 100;
        Season_05Height = 100;
        Season_06Width = 100;
        Season_06Height = 100;
        Season_07Width = 100;
        Season_07Height = 100;
        Season_08Width = 100;
        Season_08Height = 100;
        Season_09Width = 100;
        Season_09Height = 100;
        Season_10Width = 100;
        Season_10Height = 100;
        Season_11Width = 100;
        Season_11Height = 100;
    }

    public virtual void OnGUI()
    {
        GUI.skin = MenuSkin;
        // The first-row x factors run from 0.3 to 0.7 in steps of 0.1. At 1280 wide each step is
        // 1180 * 0.1 = 118 pixels, which gives 100-pixel buttons an 18-pixel gap. At 720 high, y =
        // 620 * 0.1 = 62.
        if (GUI.Button(new Rect((Screen.width - Season_01Width) * 0.3f, (Screen.height - Season_01Height) * 0.1f, Season_01Width, Season_01Height), Season_01))
        {
            // Scenes are loaded by exact name, so a scene with this name must be included in the
            // build settings or the load fails.
            Application.LoadLevel("1");
        }
        if (GUI.Button(new Rect((Screen.width - Season_02Width) * 0.4f, (Screen.height - Season_02Height) * 0.1f, Season_02Width, Season_02Height), Season_02))
        {
            Application.LoadLevel("2");
        }
        if (GUI.Button(new Rect((Screen.width - Season_03Width) * 0.5f, (Screen.height - Season_03Height) * 0.1f, Season_03Width, Season_03Height), Season_03))
        {
            Application.LoadLevel("3");
        }
        if (GUI.Button(new Rect((Screen.width - Season_04Width) * 0.6f, (Screen.height - Season_04Height) * 0.1f, Season_04Width, Season_04Height), Season_04))
        {
            Application.LoadLevel("4");
        }
        if (GUI.Button(new Rect((Screen.width - Season_05Width) * 0.7f, (Screen.height - Season_05Height) * 0.1f, Season_05Width, Season_05Height), Season_05))
        {
            Application.LoadLevel("5");
        }
        // The second row repeats the same five x factors at 0.35 of the free height, 620 * 0.35 =
        // 217 pixels, which is 155 pixels below the first row.
        if (GUI.Button(new Rect((Screen.width - Season_06Width) * 0.3f, (Screen.height - Season_06Height) * 0.35f, Season_06Width, Season_06Height), Season_06))
        {
            Application.LoadLevel("6");
        }
        if (GUI.Button(new Rect((Screen.width - Season_07Width) * 0.4f, (Screen.height - Season_07Height) * 0.35f, Season_07Width, Season_07Height), Season_07))
        {
            Application.LoadLevel("7");
        }
        if (GUI.Button(new Rect((Screen.width - Season_08Width) * 0.5f, (Screen.height - Season_08Height) * 0.35f, Season_08Width, Season_08Height), Season_08))
        {
            Application.LoadLevel("8");
        }
        if (GUI.Button(new Rect((Screen.width - Season_09Width) * 0.6f, (Screen.height - Season_09Height) * 0.35f, Season_09Width, Season_09Height), Season_09))
        {
            Application.LoadLevel("9");
        }
        if (GUI.Button(new Rect((Screen.width - Season_10Width) * 0.7f, (Screen.height - Season_10Height) * 0.35f, Season_10Width, Season_10Height), Season_10))
        {
            Application.LoadLevel("10");
        }
        // The last button is centred under the grid at 0.6 of the free height, 620 * 0.6 = 372
        // pixels on a 720-high screen.
        if (GUI.Button(new Rect((Screen.width - Season_11Width) * 0.5f, (Screen.height - Season_11Height) * 0.6f, Season_11Width, Season_11Height), Season_11))
        {
            Application.LoadLevel("Championship2");
        }
    }

    public virtual void Main()
    {
    }
}
