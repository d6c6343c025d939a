/*
 * Base animation step: Animate completes at once, while subclasses override it and later raise
 * AnimationCompleted through OnAnimationCompleted.
 */
using System;
using UnityEngine;

public class HOAnimation : MonoBehaviour
{
    public Action AnimationCompleted;

    public virtual void Animate()
    {
        OnAnimationCompleted();
    }

    protected virtual void OnAnimationCompleted()
    {
        if (AnimationCompleted != null)
        {
            AnimationCompleted();
        }
    }
}
