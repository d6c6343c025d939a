/*
 * Goggle-wearing animation. It disables the underwater exit script and then plays a 2.5 s
 * sequence. The mask, vines, straw and tie fade in over 0.5 s while the goggle root scales to 2x
 * over the full 2.5 s. The same sprites then fade out from 2.0 s to 2.5 s, after which
 * OnAnimationCompleted is called.
 */
using UnityEngine;
using Holoville.HOTween;

public class HOAnimationWearGoggles : HOAnimation {
    public GameObject GoggleTransformRoot;
    public GameObject GoggleMask;
    public GameObject LeftVine;
    public GameObject RightVine;
    public GameObject Straw;
    public GameObject StrawTie;
	
	public ExitUnderwater ExitScript;
	
	public override void Animate() {
		// Disabled before the sequence starts so the exit does not respond while the goggles
		// animate; this class never re-enables it.
		ExitScript.enabled = false;
		
        SequenceParms sequenceProps = new SequenceParms();
        sequenceProps.OnComplete(() => {
            OnAnimationCompleted();
        });

        Sequence animationSequence = new Sequence(sequenceProps);
		
        // Linear easing keeps the fade and scale rates constant across the sequence.
        TweenParms colorFade = new TweenParms()
            .Prop("color", Color.white)
            .Ease(EaseType.Linear);
        TweenParms colorFadeOut = new TweenParms()
            .Prop("color", Color.clear)
            .Ease(EaseType.Linear);
        TweenParms growTween = new TweenParms()
            .Prop("localScale", new Vector3(2.0f, 2.0f, 1.0f))
            .Ease(EaseType.Linear);

        animationSequence.Insert(0.0f, HOTween.To(GoggleMask.GetComponent<tk2dSprite>(), 0.5f, colorFade));
        animationSequence.Insert(0.0f, HOTween.To(LeftVine.GetComponent<tk2dSprite>(), 0.5f, colorFade));
        animationSequence.Insert(0.0f, HOTween.To(RightVine.GetComponent<tk2dSprite>(), 0.5f, colorFade));
        animationSequence.Insert(0.0f, HOTween.To(Straw.GetComponent<tk2dSprite>(), 0.5f, colorFade));
        animationSequence.Insert(0.0f, HOTween.To(StrawTie.GetComponent<tk2dSprite>(), 0.5f, colorFade));

        // The scale target is absolute, so the root grows from its current scale to (2, 2, 1).
        animationSequence.Insert(0.0f, HOTween.To(GoggleTransformRoot.transform, 2.5f, growTween));
		
        // The fade-outs start at 2.0 s so they end at the same moment as the 2.5 s scale tween.
        animationSequence.Insert(2.0f, HOTween.To(GoggleMask.GetComponent<tk2dSprite>(), 0.5f, colorFadeOut));
        animationSequence.Insert(2.0f, HOTween.To(LeftVine.GetComponent<tk2dSprite>(), 0.5f, colorFadeOut));
        animationSequence.Insert(2.0f, HOTween.To(RightVine.GetComponent<tk2dSprite>(), 0.5f, colorFadeOut));
        animationSequence.Insert(2.0f, HOTween.To(Straw.GetComponent<tk2dSprite>(), 0.5f, colorFadeOut));
        animationSequence.Insert(2.0f, HOTween.To(StrawTie.GetComponent<tk2dSprite>(), 0.5f, colorFadeOut));

        animationSequence.Play();
    }
}
