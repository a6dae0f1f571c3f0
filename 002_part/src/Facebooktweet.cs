/*
 * Draws two textured buttons near the top right corner and opens an external web page in the
 * system browser when either is pressed. Positions are recomputed from the current screen size on
 * every GUI pass.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable()]
public class Facebooktweet : MonoBehaviour
{
    public GUISkin MenuSkin;

    public Texture2D Season_01;

    public float Season_01Width;

    public float Season_01Height;

    public Texture2D Season_02;

    public float Season_02Width;

    public float Season_02Height;

    public Facebooktweet()
    {
        Season_01Width = 100;
        Season_01Height = 100;
        Season_02Width = 100;
        Season_02Height = 100;
    }

    public virtual void OnGUI()
    {
        GUI.skin = MenuSkin;
        // Multiplying the free width by 0.99 leaves a small right margin. On a 1280-wide screen
        // (1280 - 100) * 0.99 = 1168.2, so the button ends near pixel 1268.
        if (GUI.Button(new Rect((Screen.width - Season_01Width) * 0.99f, (Screen.height - Season_01Height) * 0.03f, Season_01Width, Season_01Height), Season_01))
        {
            Application.OpenURL("https://www.facebook.com/pages/ExampleStudio/000000000000000");
        }
        // Same x as the first button, but lower at 0.3 of the free height: (720 - 100) * 0.3 =
        // 186.
        if (GUI.Button(new Rect((Screen.width - Season_02Width) * 0.99f, (Screen.height - Season_02Height) * 0.3f, Season_02Width, Season_02Height), Season_02))
        {
            Application.OpenURL("https://twitter.com/ExampleStudio");
        }
    }

    public virtual void Main()
    {
    }
}
