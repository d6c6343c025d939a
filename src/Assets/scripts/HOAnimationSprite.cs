/*
 * Waits a set delay, then activates and plays a tk2d sprite animator. Completion is reported from
 * the animator's completion callback; with no animator the step completes immediately.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HOAnimationSprite : HOAnimation
{
    public tk2dSpriteAnimator spriteAnimator;
    public float delayInSeconds;

    public override void Animate()
    {
        if (spriteAnimator != null)
        {
            StartCoroutine(DoAnimate());
        }
        else
        {
            OnAnimationCompleted();
        }
    }

    private IEnumerator DoAnimate()
    {
        yield return new WaitForSeconds(delayInSeconds);

        spriteAnimator.gameObject.SetActive(true);
        spriteAnimator.AnimationCompleted = OnSpriteAnimationCompleted;
        spriteAnimator.Play();
    }

    private void OnSpriteAnimationCompleted(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip)
    {
        OnAnimationCompleted();
        // The callback is cleared after reporting, so a later play of the same animator does not
        // report again.
        spriteAnimator.AnimationCompleted = null;
    }
}
