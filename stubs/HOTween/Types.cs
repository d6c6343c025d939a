// Small working replacement of HOTween: the enums, the callback delegates and the event handed to callbacks
namespace Holoville.HOTween
{
	public enum EaseType
	{
		Linear,
		EaseInQuad,
		EaseOutQuad,
		EaseInOutQuad,
		EaseInCubic,
		EaseInOutCubic,
		EaseOutQuart,
		EaseInQuint,
		EaseOutSine,
		EaseInBounce
	}

	public enum LoopType
	{
		Restart,
		Yoyo,
		YoyoInverse
	}

	public enum PathType
	{
		Linear,
		Curved
	}

	public class TweenEvent
	{
		public readonly object[] parms;

		internal TweenEvent(object[] parms)
		{
			this.parms = parms;
		}
	}
}

namespace Holoville.HOTween.Core
{
	public static class TweenDelegate
	{
		public delegate void TweenCallback();
		public delegate void TweenCallbackWParms(TweenEvent p_callbackData);
	}
}
