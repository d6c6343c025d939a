// Small working replacement of HOTween: HOTweenComponent, the visual editor's component that makes its tweeners on Start
using System.Collections.Generic;
using Holoville.HOTween;
using UnityEngine;

public class HOTweenComponent : MonoBehaviour
{
	// One tween as the editor stores it in the scene.
	public class TweenData
	{
		public Object target;
		public string property;
		public object endValue;
		public bool isRelative;
		public float duration = 1f;
		public float delay;
		public EaseType easeType = EaseType.EaseOutQuad;
		public int loops = 1;
		public LoopType loopType;
		public bool paused;
		public bool autoKill;
	}

	public List<TweenData> tweenDatas = new List<TweenData>();
	public List<Tweener> generatedTweeners = new List<Tweener>();

	public void Start()
	{
		if (generatedTweeners.Count > 0) return;
		foreach (TweenData d in tweenDatas) {
			Tweener t = HOTween.To(d.target, d.duration, new TweenParms().Prop(d.property, d.endValue, d.isRelative)
				.Ease(d.easeType).Delay(d.delay).Loops(d.loops, d.loopType).AutoKill(d.autoKill));
			if (d.paused) t.Pause();
			generatedTweeners.Add(t);
		}
	}
}
