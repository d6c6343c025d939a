// Small working replacement of HOTween: what tweeners and sequences share (time, loops, playback, callbacks)
using System;
using Holoville.HOTween.Core;

namespace Holoville.HOTween
{
	/// <summary>
	/// This stub's interface is empty, whereas HOTween's IHOTweenComponent declares the tween
	/// members, such as id, timeScale, Play, Pause and Kill.
	/// </summary>
	public interface IHOTweenComponent
	{
	}

	internal class Callback
	{
		TweenDelegate.TweenCallback plain;
		TweenDelegate.TweenCallbackWParms withParms;
		object[] parms;

		internal Callback(TweenDelegate.TweenCallback plain) { this.plain = plain; }
		internal Callback(TweenDelegate.TweenCallbackWParms withParms, object[] parms) { this.withParms = withParms; this.parms = parms; }

		internal void Fire()
		{
			if (plain != null) plain();
			else if (withParms != null) withParms(new TweenEvent(parms));
		}
	}

	public abstract class ABSTweenComponent : IHOTweenComponent
	{
		public bool enabled = true;
		public float timeScale = 1f;

		internal string id;
		internal float duration;
		internal int loops = 1;
		internal LoopType loopType;
		internal float delay, delayCount;
		internal bool autoKill = true;
		internal Callback onStart, onUpdate, onComplete, onRewinded;
		internal Sequence owner;

		internal float elapsed;
		internal bool isPaused, isReversed, isComplete, hasStarted, touched, destroyed, callbacksOn;

		internal float FullDuration { get { return loops < 0 ? float.PositiveInfinity : duration * loops; } }

		// Eases (tweener) or spreads (sequence) the linear fraction of one loop; inverse is a YoyoInverse way back.
		internal abstract void ApplyAt(float lin, bool inverse);

		internal virtual bool HasTarget(object target) { return target == this; }

		internal virtual bool TargetGone { get { return false; } }

		internal void Update(float dt)
		{
			if (!enabled || isPaused || destroyed || (isComplete && !isReversed)) return;
			dt *= timeScale;
			if (!hasStarted && delayCount < delay) {
				delayCount += dt;
				if (delayCount < delay) return;
				dt = delayCount - delay;
			}
			GoTo(elapsed + (isReversed ? -dt : dt), true);
		}

		internal void GoTo(float t, bool callbacks)
		{
			float full = FullDuration;
			t = Math.Max(0f, Math.Min(t, full));
			bool forward = t > elapsed || (t >= full && !isComplete && t >= elapsed);
			float prev = elapsed;
			int prevLoops = CompletedLoops(prev);
			int nowLoops = CompletedLoops(t);
			elapsed = t;
			touched = true;
			callbacksOn = callbacks;
			if (forward && !hasStarted) {
				hasStarted = true;
				if (callbacks) Fire(onStart);
			}
			if (forward && nowLoops > prevLoops && t < full && duration > 0f) ApplyLoop(prevLoops, duration);
			if (duration <= 0f) ApplyAt(1f, false);
			else if (t >= full) ApplyLoop(loops - 1, duration);
			else {
				int loop = (int)Math.Floor(t / duration);
				ApplyLoop(loop, t - loop * duration);
			}
			isComplete = t >= full;
			if (!callbacks) return;
			Fire(onUpdate);
			if (forward && isComplete) {
				if (autoKill && owner == null) Kill();
				Fire(onComplete);
			} else if (!forward && t <= 0f && prev > 0f) {
				if (owner == null) isPaused = true;
				Fire(onRewinded);
			}
		}

		void ApplyLoop(int loop, float inner)
		{
			float lin = inner / duration;
			if (loopType != LoopType.Restart && loop % 2 == 1) ApplyAt(1f - lin, loopType == LoopType.YoyoInverse);
			else ApplyAt(lin, false);
		}

		int CompletedLoops(float t)
		{
			if (duration <= 0f) return t >= FullDuration ? loops : 0;
			int n = (int)Math.Floor(t / duration);
			return loops < 0 ? n : Math.Min(n, loops);
		}

		static void Fire(Callback c)
		{
			if (c != null) c.Fire();
		}

		public void Play()
		{
			isPaused = false;
		}

		public void PlayForward()
		{
			isReversed = false;
			isPaused = false;
		}

		public void PlayBackwards()
		{
			isReversed = true;
			isPaused = false;
		}

		public void Pause()
		{
			isPaused = true;
		}

		public void Restart()
		{
			if (destroyed) return;
			isComplete = false;
			GoTo(0f, false);
			isReversed = false;
			isPaused = false;
		}

		public void Rewind()
		{
			if (destroyed) return;
			isPaused = true;
			GoTo(0f, false);
			isComplete = false;
		}

		public void Complete()
		{
			if (destroyed || loops < 0) return;
			isReversed = false;
			GoTo(FullDuration, true);
		}

		public void Kill()
		{
			if (destroyed) return;
			destroyed = true;
			enabled = false;
			HOTween.Remove(this);
		}

		public bool IsTweening(object target)
		{
			return !destroyed && enabled && !isPaused && !(isComplete && !isReversed) && HasTarget(target);
		}
	}
}
