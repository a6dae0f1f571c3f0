/*
 * Loads the "menumain" scene during the frame in which the Escape key goes down.
 */
using System;
using Boo.Lang.Runtime;
[Serializable]
public partial class bp : UnityEngine.MonoBehaviour
{
    public virtual void Update()
    {
        // Escapefunktion
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
            UnityEngine.Application.LoadLevel("menumain");
    }
}
