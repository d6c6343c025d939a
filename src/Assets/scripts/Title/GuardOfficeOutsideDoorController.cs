/*
 * Loops two endless tweens on the guard outside the office door. The object this is attached to
 * patrols left and right, flipping horizontally at each end. The Guard child bobs up and down on
 * top of that motion.
 */
using UnityEngine;
using Holoville.HOTween;

public class GuardOfficeOutsideDoorController : MonoBehaviour {
	public GameObject Guard;

	// Use this for initialization
	void Start () {
		// Loops(-1) repeats forever. Each loop moves -600 over 10 s, flips scale x to -1 in 0.25
		// s, moves +600, then flips back. The moves are relative and cancel out, so the patrol
		// never drifts.
		Sequence guardWalkingSequence = new Sequence(new SequenceParms().Loops(-1));
		guardWalkingSequence.Append(HOTween.To(transform, 10, new TweenParms().Prop("localPosition", new Vector3(-600, 0, 0), true).Ease(EaseType.Linear)));
		guardWalkingSequence.Append(HOTween.To(transform, 0.25f, new TweenParms().Prop("localScale", new Vector3(-1, 1, 1)).Ease(EaseType.Linear)));
		guardWalkingSequence.Append(HOTween.To(transform, 10, new TweenParms().Prop("localPosition", new Vector3(600, 0, 0), true).Ease(EaseType.Linear)));
		guardWalkingSequence.Append(HOTween.To(transform, 0.25f, new TweenParms().Prop("localScale", new Vector3(1, 1, 1)).Ease(EaseType.Linear)));
		guardWalkingSequence.Play();
		// Moves the Guard child 5 units up over 0.5 s and back, endlessly, which reads as a
		// walking bob.
		HOTween.To(Guard.transform, 0.5f, new TweenParms().Prop("localPosition", new Vector3(0, 5, 0), true).Loops(-1, LoopType.YoyoInverse));
	}
}
