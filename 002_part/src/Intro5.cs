/*
 * Waits one second after Awake in a coroutine, then loads the scene named 1. The boxed delay is
 * unboxed to a float for WaitForSeconds.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable()]
public class Intro5 : MonoBehaviour
{
    public virtual IEnumerator ChangeSceneAfterSeconds(object fSeconds, object sceScene)
    {
        yield return new WaitForSeconds(RuntimeServices.UnboxSingle(fSeconds));
        Application.LoadLevel("1");
    }

    public virtual void Awake()
    {
        StartCoroutine(ChangeSceneAfterSeconds(1f, string.Empty));
    }

    public virtual void Main()
    {
    }
}
