/*
 * GetKeyDown is true only in the frame Escape goes down, which then loads "Championship".
 */
using System;
using Boo.Lang.Runtime;
[Serializable]
public partial class back3 : UnityEngine.MonoBehaviour
{
    public virtual void Update()
    {
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
            UnityEngine.Application.LoadLevel("Championship");
    }
}
