/*
 * Draws two skinned texture buttons near the left edge, at 30 percent and 60 percent of the free
 * height. They load the menu scene and the settings scene.
 */
using System;
[Serializable]
public partial class Wintomenu : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUISkin MenuSkin;
    public UnityEngine.Texture2D Season_01;
    public float Season_01Width = 100;
    public float Season_01Height = 100;
    public UnityEngine.Texture2D Season_02;
    public float Season_02Width = 100;
    public float Season_02Height = 100;
    public virtual void OnGUI()
    {
        UnityEngine.GUI.skin = MenuSkin;
        // The factor 0.05 keeps the buttons close to the left edge. On a 1920 by 1080 screen with
        // 100 pixel buttons, x is 91 and y is 294 for the first button and 588 for the second.
        if (UnityEngine.GUI.Button(
            new UnityEngine.Rect((UnityEngine.Screen.width - Season_01Width) * 0.05f, (UnityEngine.Screen.height - Season_01Height) * 0.3f, Season_01Width, Season_01Height),
            Season_01))
        {
            UnityEngine.Application.LoadLevel("Menü");
        }
        if (UnityEngine.GUI.Button(
            new UnityEngine.Rect((UnityEngine.Screen.width - Season_02Width) * 0.05f, (UnityEngine.Screen.height - Season_02Height) * 0.6f, Season_02Width, Season_02Height),
            Season_02))
        {
            UnityEngine.Application.LoadLevel("Settings");
        }
    }
}
