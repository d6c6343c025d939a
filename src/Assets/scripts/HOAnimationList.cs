/*
 * Runs all child animations at once and completes after as many completion callbacks as there are
 * children. Each child's AnimationCompleted is overwritten with the list's counting callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HOAnimationList : HOAnimation
{
    public List<HOAnimation> animations = new List<HOAnimation>();
    private int m_animationsFinished;

    public override void Animate()
    {
        if (animations.Count > 0)
        {
            for (int i = 0; i < animations.Count; i++)
            {
                animations[i].AnimationCompleted = OnSingleAnimationCompleted;
                animations[i].Animate();
            }
        }
        else
        {
            OnAnimationCompleted();
        }
    }

    private void OnSingleAnimationCompleted()
    {
        Debug.Log("Animation " + (m_animationsFinished + 1) + " of " + animations.Count + " completed");

        m_animationsFinished++;

        // Completion fires once the count reaches the list size, e.g. on the third callback of
        // three.
        if (m_animationsFinished >= animations.Count)
        {
            OnAnimationCompleted();
        }
    }
}
