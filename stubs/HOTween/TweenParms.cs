// Small working replacement of HOTween: the chained settings of a tweener (TweenParms) and of a sequence (SequenceParms)
using System.Collections.Generic;
using Holoville.HOTween.Core;

namespace Holoville.HOTween
{
	public abstract class ABSTweenComponentParms<T> where T : ABSTweenComponentParms<T>
	{
		string id;
		int loops = 1;
		LoopType loopType;
		bool autoKill = true;
		Callback onStart, onUpdate, onComplete, onRewinded;

		public T Id(string id)
		{
			this.id = id;
			return (T)this;
		}

		public T Loops(int loops)
		{
			return Loops(loops, LoopType.Restart);
		}

		public T Loops(int loops, LoopType loopType)
		{
			this.loops = loops == 0 ? 1 : loops < 0 ? -1 : loops;
			this.loopType = loopType;
			return (T)this;
		}

		public T AutoKill(bool active)
		{
			autoKill = active;
			return (T)this;
		}

		public T OnStart(TweenDelegate.TweenCallback function)
		{
			onStart = new Callback(function);
			return (T)this;
		}

		public T OnUpdate(TweenDelegate.TweenCallback function)
		{
			onUpdate = new Callback(function);
			return (T)this;
		}

		public T OnUpdate(TweenDelegate.TweenCallbackWParms function, params object[] parms)
		{
			onUpdate = new Callback(function, parms);
			return (T)this;
		}

		public T OnComplete(TweenDelegate.TweenCallback function)
		{
			onComplete = new Callback(function);
			return (T)this;
		}

		public T OnComplete(TweenDelegate.TweenCallbackWParms function, params object[] parms)
		{
			onComplete = new Callback(function, parms);
			return (T)this;
		}

		public T OnRewinded(TweenDelegate.TweenCallback function)
		{
			onRewinded = new Callback(function);
			return (T)this;
		}

		internal virtual void InitComponent(ABSTweenComponent c)
		{
			c.id = id;
			c.loops = loops;
			c.loopType = loopType;
			c.autoKill = autoKill;
			c.onStart = onStart;
			c.onUpdate = onUpdate;
			c.onComplete = onComplete;
			c.onRewinded = onRewinded;
		}
	}

	public class TweenParms : ABSTweenComponentParms<TweenParms>
	{
		internal class PropValue
		{
			internal string name;
			internal object value;
			internal bool relative;
		}

		internal readonly List<PropValue> props = new List<PropValue>();
		internal EaseType ease = EaseType.EaseOutQuad;
		float delay;

		public TweenParms Prop(string name, object value)
		{
			return Prop(name, value, false);
		}

		// value: an end value of the member's type, a Vector3 of Euler angles for a Quaternion, or a plug-in.
		public TweenParms Prop(string name, object value, bool isRelative)
		{
			props.Add(new PropValue { name = name, value = value, relative = isRelative });
			return this;
		}

		public TweenParms Ease(EaseType easeType)
		{
			ease = easeType;
			return this;
		}

		public TweenParms Delay(float delay)
		{
			this.delay = delay;
			return this;
		}

		internal override void InitComponent(ABSTweenComponent c)
		{
			base.InitComponent(c);
			c.delay = delay;
		}
	}

	public class SequenceParms : ABSTweenComponentParms<SequenceParms>
	{
	}
}
