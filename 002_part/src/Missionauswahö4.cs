/*
 * Draws a single titled 300 by 350 box near the top left corner.
 */
using System;
[Serializable]
public partial class Missionauswahö4 : UnityEngine.MonoBehaviour
{
    public virtual void OnGUI()
    {
		UnityEngine.GUI.Box (new UnityEngine.Rect (10,10,300,350),"Seattle Job List");
    }
}
