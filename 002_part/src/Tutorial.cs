/*
 * Draws two skinned texture buttons near the horizontal centre, one at mid height and one lower
 * down, each loading its own scene when clicked.
 */
using System;
[Serializable]
public partial class Tutorial : UnityEngine.MonoBehaviour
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
        // A factor of 0.49 puts the button just left of centre. On a 1920 pixel screen with a 100
        // pixel button, x is 892 rather than 910.
        if (UnityEngine.GUI.Button(
            new UnityEngine.Rect((UnityEngine.Screen.width - Season_01Width) * 0.49f, (UnityEngine.Screen.height - Season_01Height) * 0.5f, Season_01Width, Season_01Height),
            Season_01))
        {
            UnityEngine.Application.LoadLevel("menutut");
        }
        if (UnityEngine.GUI.Button(
            new UnityEngine.Rect((UnityEngine.Screen.width - Season_02Width) * 0.49f, (UnityEngine.Screen.height - Season_02Height) * 0.85f, Season_02Width, Season_02Height),
            Season_02))
        {
            UnityEngine.Application.LoadLevel("Gametut");
        }
    }
}
