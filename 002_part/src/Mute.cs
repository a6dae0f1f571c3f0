/*
 * Draws one textured button at the left edge of the screen. Each click toggles the global listener
 * volume between silent and full.
 */
using System;
using Boo.Lang.Runtime;
[Serializable]
public partial class Mute : UnityEngine.MonoBehaviour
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
        if (UnityEngine.GUI.Button(
            new UnityEngine.Rect((UnityEngine.Screen.width - Season_01Width) * 0, (UnityEngine.Screen.height - Season_01Height) * 0.3f, Season_01Width, Season_01Height),
            Season_01))
        {
            // Subtracting from 1 swaps 1 and 0; a volume of 0.3 would become 0.7 instead.
            UnityEngine.AudioListener.volume = (1 - UnityEngine.AudioListener.volume);
        }
    }
}
