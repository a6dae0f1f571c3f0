/*
 * A skinned texture button in the top left corner toggles an information panel, which starts shown
 * because doWindow0 begins true. While shown, the panel draws a box, several text labels and three
 * buttons that open external store or update pages in the browser. Every element checks the same
 * flag, so one click hides or shows them all together.
 */
using System;
[Serializable]
public partial class Versioninfo1 : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUISkin MenuSkin;
    public UnityEngine.Texture2D Season_01;
    public float Season_01Width = 100;
    public float Season_01Height = 100;
    public UnityEngine.Texture2D Season_02;
    public float Season_02Width = 100;
    public float Season_02Height = 100;
    public bool doWindow0 = true;
    public virtual void DoWindow0(int windowID)
    {
    }
    public virtual void OnGUI()
    {
        UnityEngine.GUI.skin = MenuSkin;
        // Both factors are 0, so the button sits at the origin regardless of screen size.
        if (UnityEngine.GUI.Button(
            new UnityEngine.Rect((UnityEngine.Screen.width - Season_01Width) * 0, (UnityEngine.Screen.height - Season_01Height) * 0, Season_01Width, Season_01Height),
            Season_01))
        {
            doWindow0 = !doWindow0;
        }
        if (doWindow0)
            UnityEngine.GUI.Box(new UnityEngine.Rect(100, 20, 700, 350), "Version 8");
        // The labels step down by 30 pixels from y 50 to y 170, and the last one sits lower at y
        // 275. Each label gets a 500 by 500 area.
        if (doWindow0)
            UnityEngine.GUI.Label(new UnityEngine.Rect(125, 50, 500, 500), "Version: 8.0");
        if (doWindow0)
            UnityEngine.GUI.Label(new UnityEngine.Rect(125, 80, 500, 500), "Fixes: //");
        if (doWindow0)
            UnityEngine.GUI.Label(new UnityEngine.Rect(125, 110, 500, 500), "APK Size: 0,008 GB");
        if (doWindow0)
            UnityEngine.GUI.Label(new UnityEngine.Rect(125, 140, 500, 500), "Expansion File: 0,070 GB");
        if (doWindow0)
            UnityEngine.GUI.Label(new UnityEngine.Rect(125, 170, 500, 500), "Patch: Check Button 'check for Updates'");
        if (doWindow0)
            UnityEngine.GUI.Label(new UnityEngine.Rect(125, 275, 500, 500), "New in Version 8: improved menu / Check for Updates Button  ");
        // The three link buttons are 300 by 100 at x 350, stacked at y 50, 150 and 250 so that
        // they touch edge to edge. OpenURL hands the address to the platform to open.
        if (doWindow0)
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(350, 150, 300, 100), "Rate Tank Defense HD"))
                UnityEngine.Application.OpenURL("https://play.google.com/store/apps/details?id=com.JalraNor.TankDefenseHD&feature=more_from_developer#?t=W251bGwsMSwxLDEwMiwiY29tLkdhbWVDb3JlQXJ0cy5UYW5rRGVmZW5zZUhEIl0.");
        if (doWindow0)
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(350, 250, 300, 100), "Download other games by Jalranor"))
                UnityEngine.Application.OpenURL("https://play.google.com/store/apps/developer?id=Jalranor#?t=W251bGwsbnVsbCxudWxsLDEwMiwiY29tLkdhbWVDb3JlQXJ0cy5UYW5rRGVmZW5zZUhEIl0.");
        if (doWindow0)
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(350, 50, 300, 100), "Check for Updates"))
                UnityEngine.Application.OpenURL("http://jalranor.example/Tank-Defence-hd-Update");
    }
}
