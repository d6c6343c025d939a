// Small working replacement of HOTween: the easing formulas (fraction of time in, fraction of change out)
using System;

namespace Holoville.HOTween.Core.Easing
{
	public static class EaseFormulas
	{
		public static float Evaluate(EaseType ease, float t)
		{
			switch (ease)
			{
			case EaseType.EaseInQuad: return t * t;
			case EaseType.EaseOutQuad: return 1f - (1f - t) * (1f - t);
			case EaseType.EaseInOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
			case EaseType.EaseInCubic: return t * t * t;
			case EaseType.EaseInOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - 4f * Pow(1f - t, 3);
			case EaseType.EaseOutQuart: return 1f - Pow(1f - t, 4);
			case EaseType.EaseInQuint: return Pow(t, 5);
			case EaseType.EaseOutSine: return (float)Math.Sin(t * Math.PI / 2);
			case EaseType.EaseInBounce: return 1f - BounceOut(1f - t);
			default: return t;
			}
		}

		static float Pow(float t, int n)
		{
			return (float)Math.Pow(t, n);
		}

		// A ball dropped from 1 bouncing on 0 with three rebounds, each a quarter of the height before.
		static float BounceOut(float t)
		{
			const float n = 7.5625f, d = 2.75f;
			if (t < 1f / d) return n * t * t;
			if (t < 2f / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
			if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
			t -= 2.625f / d;
			return n * t * t + 0.984375f;
		}
	}
}
