/*
 * Shows a button that toggles an empty titled window, and the window starts out visible. A second
 * button with the same label appears below the toggle only while the window is open.
 */
using System;
[Serializable]
public partial class Popup1 : UnityEngine.MonoBehaviour
{
    public bool doWindow0 = true;
    public virtual void DoWindow0(int windowID)
    {
    }
    public virtual void OnGUI()
    {
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(10, 10, 100, 20), "Window 0"))
            doWindow0 = (!doWindow0);
        if (doWindow0)
            UnityEngine.GUI.Window(0, new UnityEngine.Rect(100, 20, 700, 350), new UnityEngine.GUI.WindowFunction(DoWindow0), "Window 2");
        if (doWindow0)
            UnityEngine.GUI.Button(new UnityEngine.Rect(10, 40, 100, 20), "Window 0");
    }
}
