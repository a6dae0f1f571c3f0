/*
 * Draws three textured buttons stacked in one column at 30 percent of the free width and loads the
 * matching track scene when one is clicked. The menu skin is applied to the pass before any button
 * is drawn.
 */
using System;
[Serializable]
public partial class Guitexturclick5 : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUISkin MenuSkin;
    public UnityEngine.Texture2D Season_01;
    public float Season_01Width = 100;
    public float Season_01Height = 100;
    public UnityEngine.Texture2D Season_02;
    public float Season_02Width = 100;
    public float Season_02Height = 100;
    public UnityEngine.Texture2D Season_03;
    public float Season_03Width = 100;
    public float Season_03Height = 100;
    public virtual void OnGUI()
    {
        UnityEngine.GUI.skin = MenuSkin;
        if (UnityEngine.GUI.Button(
            new UnityEngine.Rect((UnityEngine.Screen.width - Season_01Width) * 0.3f, (UnityEngine.Screen.height - Season_01Height) * 0.1f, Season_01Width, Season_01Height),
            Season_01))
        {
            UnityEngine.Application.LoadLevel("Track1");
        }
        // The vertical factors 0.1, 0.5 and 0.9 spread the buttons down the screen. With a 1080
        // pixel screen and 100 pixel buttons they sit at y 98, 490 and 882.
        if (UnityEngine.GUI.Button(
            new UnityEngine.Rect((UnityEngine.Screen.width - Season_02Width) * 0.3f, (UnityEngine.Screen.height - Season_02Height) * 0.5f, Season_02Width, Season_02Height),
            Season_02))
        {
            UnityEngine.Application.LoadLevel("Track2");
        }
        if (UnityEngine.GUI.Button(
            new UnityEngine.Rect((UnityEngine.Screen.width - Season_03Width) * 0.3f, (UnityEngine.Screen.height - Season_03Height) * 0.9f, Season_03Width, Season_03Height),
            Season_03))
        {
            UnityEngine.Application.LoadLevel("Track3");
        }
    }
}
