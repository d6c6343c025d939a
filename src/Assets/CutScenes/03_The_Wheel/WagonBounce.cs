/*
 * Bounces the wagon in a looping tween while SmallKnifeTaken is false, then winds the bounce and
 * the moving animation down to a stop once it becomes true. Start builds the loop only if the
 * knife is still there; otherwise it hides the moving animation and the dust. Update watches the
 * flag and starts SlowDown a single time.
 */
using UnityEngine;
using System.Collections;

public class WagonBounce : MonoBehaviour {
    [SerializeField]
    private tk2dSpriteAnimator movingAnimation;
    [SerializeField]
    private HOTweenComponent dustFadeTween;

    private Holoville.HOTween.Sequence m_sequence;

    /// <summary>
    /// Set when SlowDown starts, so Update launches the coroutine only once.
    /// </summary>
    private bool m_slowDownStarted;

	// Use this for initialization
	void Start () {
        if (!GameManager.Instance.State.SmallKnifeTaken)
        {
            Holoville.HOTween.SequenceParms parms = new Holoville.HOTween.SequenceParms();
            parms.Loops(-1);
            m_sequence = new Holoville.HOTween.Sequence(parms);
            // One cycle is a 1 s pause, a rise to y 5 over 0.25 s, a drop to 0, a smaller hop to y
            // 2 and a drop back, 1.7 s in all, repeated forever by Loops(-1).
            m_sequence.AppendInterval(1f);
            m_sequence.Append(Holoville.HOTween.HOTween.To(transform, 0.25f, new Holoville.HOTween.TweenParms().Prop("localPosition", new Vector3(0f, 5f, 0f))));
            m_sequence.Append(Holoville.HOTween.HOTween.To(transform, 0.15f, new Holoville.HOTween.TweenParms().Prop("localPosition", new Vector3(0f, 0f, 0f))));
            m_sequence.Append(Holoville.HOTween.HOTween.To(transform, 0.15f, new Holoville.HOTween.TweenParms().Prop("localPosition", new Vector3(0f, 2f, 0f))));
            m_sequence.Append(Holoville.HOTween.HOTween.To(transform, 0.15f, new Holoville.HOTween.TweenParms().Prop("localPosition", new Vector3(0f, 0f, 0f))));
            m_sequence.Play();
        }
        else
        {
            movingAnimation.gameObject.SetActive(false);
            dustFadeTween.gameObject.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () {
	    // The null check skips this when Start found the knife already taken and built no
	    // sequence.
	    if (GameManager.Instance.State.SmallKnifeTaken && m_sequence != null && m_sequence.enabled && !m_slowDownStarted)
        {
            m_slowDownStarted = true;
            StartCoroutine(SlowDown());
        }
	}

    private IEnumerator SlowDown()
    {
        float movingAnimFps = movingAnimation.ClipFps;
        dustFadeTween.generatedTweeners[0].Restart();

        // 21 steps of 0.1 s scale tween speed and clip fps from full down to zero; at i = 10 the
        // sequence runs at 0.5 and a 12 fps clip at 6 fps.
        for (int i = 20; i >= 0; i--)
        {
            m_sequence.timeScale = 0.05f * i;
            movingAnimation.ClipFps = movingAnimFps / 20f * i;
            yield return new WaitForSeconds(0.1f);
        }

        // The bounce can stop anywhere once timeScale reaches 0, so the wagon is put back at rest
        // before the sequence is killed.
        transform.localPosition = Vector3.zero;
        movingAnimation.Stop();

        Holoville.HOTween.HOTween.Kill(m_sequence);
    }
}
