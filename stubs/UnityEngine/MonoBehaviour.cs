// Stand-in for the Unity engine (not rebuilt): Behaviour, MonoBehaviour, and coroutines
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null && mb.awoken && !destroyed && gameObject.activeInHierarchy)
				{
					if (value) World.Enable(mb); else World.Disable(mb);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, running;
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine(this, routine);
			coroutines.Add(c);
			World.coroutines.Add(c);
			c.Advance();
			return c;
		}

		// Stops only the coroutines started by name, as Unity does: the scripts start none that way.
		public void StopCoroutine(string methodName) { }
		public void StopAllCoroutines() { foreach (Coroutine c in coroutines.ToArray()) c.Stop(); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal bool done;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		object waitFor;
		double waitUntil;
		int lastFrame = -1;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push(routine);
		}

		internal void Stop()
		{
			done = true;
			owner.coroutines.Remove(this);
		}

		internal bool AtEndOfFrame { get { return waitFor is WaitForEndOfFrame; } }

		// Whether the frame's coroutine step may resume it now.
		internal bool Ready
		{
			get
			{
				if (done || lastFrame == Time.frameCount || AtEndOfFrame) return false;
				if (waitFor is WaitForSeconds) return Time.now + 1e-5 >= waitUntil;
				if (waitFor is Coroutine) return ((Coroutine)waitFor).done;
				return true;
			}
		}

		internal void Advance()
		{
			lastFrame = Time.frameCount;
			waitFor = null;
			while (!done)
			{
				IEnumerator top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogError(e.ToString()); Stop(); return; }
				if (done) return;
				if (!more)
				{
					stack.Pop();
					if (stack.Count == 0) { Stop(); return; }
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator) { stack.Push((IEnumerator)current); continue; }
				waitFor = current;
				if (current is WaitForSeconds) waitUntil = Time.now + ((WaitForSeconds)current).seconds;
				return;
			}
		}
	}
}
