/*
 * Draws two titled boxes side by side, the second starting exactly where the first one ends.
 */
using System;
[Serializable]
public partial class Missionauswahö : UnityEngine.MonoBehaviour
{
    public virtual void OnGUI()
    {
        UnityEngine.GUI.Box(new UnityEngine.Rect(10, 10, 300, 350), "Chicago Job List");
        UnityEngine.GUI.Box(new UnityEngine.Rect(310, 10, 300, 350), "Dallas Job List");
    }
}
