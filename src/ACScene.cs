/*
 * Base for app scenes: raises OnRenderCompleted from Unity's render callback and reports the z
 * span of its whole object tree.
 */
using System;
using UnityEngine;

public abstract class ACScene : SEScene
{
    public event EventHandler OnRenderCompleted;

    protected ACScene()
    {
    }

    // napsani OnRenderObject uvnitr podkomponenty nefunguje
    void OnRenderObject()
    {
        // Unity calls this after each camera renders, so with several cameras the handlers can run
        // more than once per frame.
        if (this.OnRenderCompleted != null)
        {
            this.OnRenderCompleted(this, new EventArgs());
        }
    }

    public override SERange GetSceneZWorldRange()
    {
        SERange ZRange = new SERange(transform.position.z, transform.position.z);

        // The list includes the root's own transform. For example, a root at 0 with children at -5
        // and 3 gives Min -5 and Max 3.
        Transform[] transforms = this.gameObject.GetComponentsInChildren<Transform>();
        foreach (Transform child in transforms)
        {
            if (child.position.z < ZRange.Min)
            {
                ZRange.Min = child.position.z;
            }
            if (child.position.z > ZRange.Max)
            {
                ZRange.Max = child.position.z;
            }
        }

        return ZRange;
    }
}
