/*
 * Draws one textured button at the left edge of the screen, centred vertically, and opens a mailto
 * link when it is pressed so the device's mail client starts a prefilled support message.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable()]
public class Email : MonoBehaviour
{
    public GUISkin MenuSkin;

    public Texture2D Season_01;

    public float Season_01Width;

    public float Season_01Height;

    public Texture2D Season_02;

    public float Season_02Width;

    public float Season_02Height;

    public Email()
    {
        Season_01Width = 100;
        Season_01Height = 100;
        Season_02Width = 100;
        Season_02Height = 100;
    }

    public virtual void OnGUI()
    {
        GUI.skin = MenuSkin;
        // Multiplying by 0 pins x at 0. On a 720-pixel-high screen y is (720 - 100) * 0.5 = 310,
        // which centres a 100-pixel button.
        if (GUI.Button(new Rect((Screen.width - Season_01Width) * 0, (Screen.height - Season_01Height) * 0.5f, Season_01Width, Season_01Height), Season_01))
        {
            Application.OpenURL("mailto:support@examplestudio.example?subject=Tank Defense HD Concerns&body=Concerns:");
        }
    }

    public virtual void Main()
    {
    }
}
