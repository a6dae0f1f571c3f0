/*
 * Draws one skinned texture button in the top right corner that loads the "Menü" scene.
 */
using System;
[Serializable]
public partial class backforward : UnityEngine.MonoBehaviour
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
        // A factor of 1 makes x equal the screen width minus the button width, so the right edge
        // is flush; that is x 1820 on a 1920 pixel screen. A factor of 0 pins the button to the
        // top.
        if (UnityEngine.GUI.Button(
            new UnityEngine.Rect((UnityEngine.Screen.width - Season_01Width) * 1, (UnityEngine.Screen.height - Season_01Height) * 0, Season_01Width, Season_01Height),
            Season_01))
        {
            UnityEngine.Application.LoadLevel("Menü");
        }
    }
}
