/*
 * When Escape is first pressed in a frame, the "Startgame" scene is loaded.
 */
using System;
using Boo.Lang.Runtime;
[Serializable]
public partial class back7 : UnityEngine.MonoBehaviour
{
    public virtual void Update()
    {
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
            UnityEngine.Application.LoadLevel("Startgame");
    }
}
