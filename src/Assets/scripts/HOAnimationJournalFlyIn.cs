/*
 * Enables a journal fly-in and polls its FlyInComplete flag once per frame, reporting completion
 * when it turns true; with no fly-in assigned it completes immediately.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HOAnimationJournalFlyIn : HOAnimation
{
    [SerializeField]
    private JournalFlyIn flyin;

    public override void Animate()
    {
        if (flyin != null)
        {
            flyin.enabled = true;
            StartCoroutine(WaitForFlyIn());
        }
        else
        {
            OnAnimationCompleted();
        }
    }

    private IEnumerator WaitForFlyIn()
    {
        while (!flyin.FlyInComplete)
        {
            yield return new WaitForEndOfFrame();
        }

        OnAnimationCompleted();
    }
}
