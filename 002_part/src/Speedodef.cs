/*
 * A 40 pixel "i" button at a fixed position toggles a small window whose title carries the
 * speedometer hint. The window starts shown and its body is empty.
 */
using System;
[Serializable]
public partial class Speedodef : UnityEngine.MonoBehaviour
{
    public bool doWindow0 = true;
    public virtual void DoWindow0(int windowID)
    {
    }
    public virtual void OnGUI()
    {
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(275, 600, 40, 40), "i"))
            doWindow0 = (!doWindow0);
        if (doWindow0)
            UnityEngine.GUI.Window(0, new UnityEngine.Rect(287, 525, 275, 50), new UnityEngine.GUI.WindowFunction(DoWindow0), "The speedometer shows you your speed");
    }
}
