/*
 * Draws eleven textured buttons on every GUI pass and loads a different scene when one is clicked.
 * Each button's rectangle comes from the screen size and that button's own width and height
 * fields, so the layout scales with resolution. The buttons form two rows of five across the upper
 * screen, with one centred button below them. The skin is applied first so that every button in
 * the pass uses it.
 */
using System;
[Serializable]
public partial class Guitexturclick4 : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Assigned to GUI.skin at the start of each OnGUI pass; if it is left null, Unity's default
    /// skin is used.
    /// </summary>
    public UnityEngine.GUISkin MenuSkin;
    public UnityEngine.Texture2D Season_01;
    /// <summary>
    /// Width and height in pixels, 100 by default. They set the button size and also feed the
    /// position formula, so changing them moves the button as well.
    /// </summary>
    public float Season_01Width = 100;
    public float Season_01Height = 100;
    public UnityEngine.Texture2D Season_02;
    public float Season_02Width = 100;
    public float Season_02Height = 100;
    public UnityEngine.Texture2D Season_03;
    public float Season_03Width = 100;
    public float Season_03Height = 100;
    public UnityEngine.Texture2D Season_04;
    public float Season_04Width = 100;
    public float Season_04Height = 100;
    public UnityEngine.Texture2D Season_05;
    public float Season_05Width = 100;
    public float Season_05Height = 100;
    public UnityEngine.Texture2D Season_06;
    public float Season_06Width = 100;
    public float Season_06Height = 100;
    public UnityEngine.Texture2D Season_07;
    public float Season_07Width = 100;
    public float Season_07Height = 100;
    public UnityEngine.Texture2D Season_08;
    public float Season_08Width = 100;
    public float Season_08Height = 100;
    public UnityEngine.Texture2D Season_09;
    public float Season_09Width = 100;
    public float Season_09Height = 100;
    public UnityEngine.Texture2D Season_10;
    public float Season_10Width = 100;
    public float Season_10Height = 100;
    public UnityEngine.Texture2D Season_11;
    public float Season_11Width = 100;
    public float Season_11Height = 100;
    public virtual void OnGUI()
    {
        // This must come before the buttons, because GUI.skin only affects controls drawn after it
        // is set within the pass.
        UnityEngine.GUI.skin = MenuSkin;
        // The x position is the screen width minus the button width, times a factor, so 0 is flush
        // left, 1 is flush right and 0.5 is centred. On a 1920 by 1080 screen with a 100 pixel
        // button, 0.3 gives x 546 and 0.1 gives y 98. GUI.Button returns true only on the event
        // where the click completes.
        if (UnityEngine.GUI.Button(
            new UnityEngine.Rect((UnityEngine.Screen.width - Season_01Width) * 0.3f, (UnityEngine.Screen.height - Season_01Height) * 0.1f, Season_01Width, Season_01Height),
            Season_01))
        {
            UnityEngine.Application.LoadLevel("11");
        }
        // Each step of 0.1 in the factor adds 182 pixels on that example screen, which leaves an
        // 82 pixel gap between 100 pixel buttons.
        if (UnityEngine.GUI.Button(
            new UnityEngine.Rect((UnityEngine.Screen.width - Season_02Width) * 0.4f, (UnityEngine.Screen.height - Season_02Height) * 0.1f, Season_02Width, Season_02Height),
            Season_02))
        {
            UnityEngine.Application.LoadLevel("12");
        }
        if (UnityEngine.GUI.Button(
            new UnityEngine.Rect((UnityEngine.Screen.width - Season_03Width) * 0.5f, (UnityEngine.Screen.height - Season_03Height) * 0.1f, Season_03Width, Season_03Height),
            Season_03))
        {
            UnityEngine.Application.LoadLevel("13");
        }
        if (UnityEngine.GUI.Button(
            new UnityEngine.Rect((UnityEngine.Screen.width - Season_04Width) * 0.6f, (UnityEngine.Screen.height - Season_04Height) * 0.1f, Season_04Width, Season_04Height),
            Season_04))
        {
            UnityEngine.Application.LoadLevel("14");
        }
        if (UnityEngine.GUI.Button(
            new UnityEngine.Rect((UnityEngine.Screen.width - Season_05Width) * 0.7f, (UnityEngine.Screen.height - Season_05Height) * 0.1f, Season_05Width, Season_05Height),
            Season_05))
        {
            UnityEngine.Application.LoadLevel("15");
        }
        // The second row repeats the x factors 0.3 to 0.7 with a y factor of 0.35, which is y 343
        // on the 1080 pixel example.
        if (UnityEngine.GUI.Button(
            new UnityEngine.Rect((UnityEngine.Screen.width - Season_06Width) * 0.3f, (UnityEngine.Screen.height - Season_06Height) * 0.35f, Season_06Width, Season_06Height),
            Season_06))
        {
            UnityEngine.Application.LoadLevel("16");
        }
        if (UnityEngine.GUI.Button(
            new UnityEngine.Rect((UnityEngine.Screen.width - Season_07Width) * 0.4f, (UnityEngine.Screen.height - Season_07Height) * 0.35f, Season_07Width, Season_07Height),
            Season_07))
        {
            UnityEngine.Application.LoadLevel("17");
        }
        if (UnityEngine.GUI.Button(
            new UnityEngine.Rect((UnityEngine.Screen.width - Season_08Width) * 0.5f, (UnityEngine.Screen.height - Season_08Height) * 0.35f, Season_08Width, Season_08Height),
            Season_08))
        {
            UnityEngine.Application.LoadLevel("18");
        }
        if (UnityEngine.GUI.Button(
            new UnityEngine.Rect((UnityEngine.Screen.width - Season_09Width) * 0.6f, (UnityEngine.Screen.height - Season_09Height) * 0.35f, Season_09Width, Season_09Height),
            Season_09))
        {
            UnityEngine.Application.LoadLevel("19");
        }
        if (UnityEngine.GUI.Button(
            new UnityEngine.Rect((UnityEngine.Screen.width - Season_10Width) * 0.7f, (UnityEngine.Screen.height - Season_10Height) * 0.35f, Season_10Width, Season_10Height),
            Season_10))
        {
            UnityEngine.Application.LoadLevel("20");
        }
        // This button is centred horizontally under the rows with a y factor of 0.6, which puts it
        // at y 588 on the example screen.
        if (UnityEngine.GUI.Button(
            new UnityEngine.Rect((UnityEngine.Screen.width - Season_11Width) * 0.5f, (UnityEngine.Screen.height - Season_11Height) * 0.6f, Season_11Width, Season_11Height),
            Season_11))
        {
            UnityEngine.Application.LoadLevel("Championship");
        }
    }
}
