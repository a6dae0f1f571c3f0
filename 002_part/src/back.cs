/*
 * Returns to the "menumain" scene in the frame the Escape key is first pressed.
 */
using System;
using Boo.Lang.Runtime;
[Serializable]
public partial class back : UnityEngine.MonoBehaviour
{
    public virtual void Update()
    {
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
            UnityEngine.Application.LoadLevel("menumain");
    }
}
