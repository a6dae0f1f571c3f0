/*
 * Android's back button also reports as Escape, so either input here loads "Menue".
 */
using System;
using Boo.Lang.Runtime;
[Serializable]
public partial class back5 : UnityEngine.MonoBehaviour
{
    public virtual void Update()
    {
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
            UnityEngine.Application.LoadLevel("Menue");
    }
}
