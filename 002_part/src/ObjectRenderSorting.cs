/*
 * Sets the render queue of materials once, when the object wakes. It targets this object's own
 * renderer, or its direct children's renderers when applyToChildren is ticked. Because
 * sharedMaterial is changed, every object using the same material is affected.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;
[Serializable]
public partial class ObjectRenderSorting : UnityEngine.MonoBehaviour
{
    public int queue = 3000;
    public bool applyToChildren;
    public virtual void Awake()
    {
        SetRenderQueue();
    }
    public virtual void SetRenderQueue()
    {
        // The object's own material is used only when it has a renderer with a material and
        // applyToChildren is off. With the box ticked, the own renderer is skipped.
        if (!(this.renderer && this.renderer.sharedMaterial && !applyToChildren))
        {
            if (applyToChildren)
            {
                UnityEngine.Transform t;
                // Enumerating a Transform yields only its immediate children, not deeper
                // descendants.
                System.Collections.IEnumerator t_iterator = UnityRuntimeServices.GetEnumerator(this.transform);
                while (t_iterator.MoveNext())
                {
                    t = (UnityEngine.Transform)Boo.Lang.Runtime.RuntimeServices.Coerce(t_iterator.Current, typeof(UnityEngine.Transform));
                    if (t.renderer && t.renderer.sharedMaterial)
                    {
                        t.renderer.sharedMaterial.renderQueue = queue;
                    }
                    UnityRuntimeServices.Update(t_iterator, t);
                }
            }
            else
            {
                UnityEngine.MonoBehaviour.print("No renderer found on this GameObject. Check the applyToChildren box to apply settings to children");
            }
        }
        else
        {
            this.renderer.sharedMaterial.renderQueue = queue;
        }
    }
}
