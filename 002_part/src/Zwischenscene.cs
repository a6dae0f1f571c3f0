/*
 * Loads the "menue" scene as soon as Main runs.
 */
using System;
using Boo.Lang.Runtime;
[Serializable]
public partial class Zwischenscene : UnityEngine.MonoBehaviour
{
    public virtual void Main()
    {
        UnityEngine.Application.LoadLevel("menue");
    }
}
