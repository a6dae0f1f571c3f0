/*
 * Awake starts a coroutine that yields a zero-second WaitForSeconds and then loads the scene named
 * 16, so the load runs after Awake returns.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable()]
public class Intro20 : MonoBehaviour
{
    public virtual IEnumerator ChangeSceneAfterSeconds(object fSeconds, object sceScene)
    {
        yield return new WaitForSeconds(RuntimeServices.UnboxSingle(fSeconds));
        Application.LoadLevel("16");
    }

    public virtual void Awake()
    {
        StartCoroutine(ChangeSceneAfterSeconds(0f, string.Empty));
    }

    public virtual void Main()
    {
    }
}
