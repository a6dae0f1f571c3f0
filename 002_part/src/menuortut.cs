/*
 * Draws two skinned texture buttons at mid height, one on the left and one on the right. One loads
 * the tutorial scene and the other loads the menu scene.
 */
using System;
[Serializable]
public partial class menuortut : UnityEngine.MonoBehaviour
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
        // With a 1920 by 1080 screen and 100 pixel buttons, the factors 0.2 and 0.75 give x 364
        // and 1365. The factor 0.5 gives y 490 for both buttons.
        if (UnityEngine.GUI.Button(
            new UnityEngine.Rect((UnityEngine.Screen.width - Season_01Width) * 0.2f, (UnityEngine.Screen.height - Season_01Height) * 0.5f, Season_01Width, Season_01Height),
            Season_01))
        {
            UnityEngine.Application.LoadLevel("Tutorial");
        }
        if (UnityEngine.GUI.Button(
            new UnityEngine.Rect((UnityEngine.Screen.width - Season_02Width) * 0.75f, (UnityEngine.Screen.height - Season_02Height) * 0.5f, Season_02Width, Season_02Height),
            Season_02))
        {
            UnityEngine.Application.LoadLevel("menü");
        }
    }
}
