/*
 * Awake starts a coroutine that waits two seconds and then loads the scene named 15. The delay is
 * passed boxed and is unboxed to a float for WaitForSeconds.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable()]
public class Intro19 : MonoBehaviour
{
    public virtual IEnumerator ChangeSceneAfterSeconds(object fSeconds, object sceScene)
    {
        yield return new WaitForSeconds(RuntimeServices.UnboxSingle(fSeconds));
        Application.LoadLevel("15");
    }

    public virtual void Awake()
    {
        StartCoroutine(ChangeSceneAfterSeconds(2f, "15"));
    }

    public virtual void Main()
    {
    }
}
