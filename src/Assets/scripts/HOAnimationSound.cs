/*
 * Plays a named HUD sound effect as an animation step. It can wait before playing, and it waits
 * separately after playing before reporting completion.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HOAnimationSound : HOAnimation
{
    [SerializeField]
    private float timeBeforeCompleted;
    [SerializeField]
    private float timeBeforePlaying;
    [SerializeField]
    private string soundName = string.Empty;

    public override void Animate()
    {
        // Delays of zero or less act immediately; e.g. 0.5 before and 2 after plays at 0.5 s and
        // completes at 2.5 s.
        if (timeBeforePlaying <= 0)
        {
            Play();
        }
        else
        {
            StartCoroutine(PlayDelayed());
        }
    }

    private IEnumerator PlayDelayed()
    {
        yield return new WaitForSeconds(timeBeforePlaying);

        Play();
    }

    private void Play()
    {
        GameManager.Instance.HUD.SoundEffects.Play(soundName, false);

        if (timeBeforeCompleted <= 0)
        {
            OnAnimationCompleted();
        }
        else
        {
            StartCoroutine(Complete());
        }
    }

    private IEnumerator Complete()
    {
        yield return new WaitForSeconds(timeBeforeCompleted);
        OnAnimationCompleted();
    }
}
