/*
 * Floats a leaf along its HOPath in an endless loop while it spins. When ScaleTime is positive, it
 * also periodically squashes and restores its horizontal scale.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Path;

/// <summary>
/// Start reads the path from this required component; without it the move tween cannot be built.
/// </summary>
[RequireComponent(typeof(HOPath))]
public class RestaurantLeafController : MonoBehaviour {
	public GameObject Leaf;
	public float MoveDelay = 5;
	public float ScaleDelay = 8;
	public float ScaleTime = 2;
	// Use this for initialization
	void Start () {
		// Each loop waits MoveDelay seconds, then takes 15 s along the path facing its direction,
		// so the delay repeats every cycle.
		Sequence moveSequence = new Sequence(new SequenceParms().Loops(-1));
		moveSequence.AppendInterval(MoveDelay);
		moveSequence.Append(HOTween.To(transform, 15, new TweenParms().Prop("localPosition", GetComponent<HOPath>().MakePlugVector3Path().OrientToPath())));
		moveSequence.Play();
		// One full relative turn every 4 s, forever.
		HOTween.To(Leaf.transform, 4, new TweenParms().Prop("localRotation", new Vector3(0, 0, 360), true).Loops(-1));
		// ScaleTime of 0 or less skips the scale sequence entirely.
		if (ScaleTime > 0) {
			Sequence scaleSequence = new Sequence(new SequenceParms().Loops(-1, LoopType.Yoyo));
			scaleSequence.AppendInterval(ScaleDelay);
			// Relative (-1, 0, 0) lowers scale x by 1 over ScaleTime. With Yoyo looping, the delay
			// and shrink run backward on alternate loops, which restores the scale.
			scaleSequence.Append(HOTween.To(Leaf.transform, ScaleTime, new TweenParms().Prop("localScale", new Vector3(-1, 0, 0), true)));
			scaleSequence.Play();
		}
	}
}
