// Small working replacement of HOTween: the static entry points and the hidden updater that advances every tween each frame
using System.Collections.Generic;
using UnityEngine;

namespace Holoville.HOTween
{
	public static class HOTween
	{
		static readonly List<ABSTweenComponent> tweens = new List<ABSTweenComponent>();
		static HOTweenUpdater updater;

		/// <summary>
		/// The permanentInstance argument is ignored, so the updater object is always kept through
		/// level loads; HOTween makes its instance permanent only when this argument is true.
		/// </summary>
		public static void Init(bool permanentInstance)
		{
			EnsureUpdater();
		}

		public static Tweener To(object target, float duration, TweenParms parms)
		{
			return new Tweener(target, duration, parms, false);
		}

		public static Tweener From(object target, float duration, TweenParms parms)
		{
			return new Tweener(target, duration, parms, true);
		}

		public static void Kill()
		{
			foreach (ABSTweenComponent t in Alive()) t.Kill();
		}

		public static void Kill(object target)
		{
			foreach (ABSTweenComponent t in Alive()) {
				if (IsFor(t, target)) t.Kill();
			}
		}

		public static void Kill(string id)
		{
			foreach (ABSTweenComponent t in Alive()) {
				if (t.id == id) t.Kill();
			}
		}

		public static void Complete(object target)
		{
			foreach (ABSTweenComponent t in Alive()) {
				if (IsFor(t, target)) t.Complete();
			}
		}

		public static void Complete(string id)
		{
			foreach (ABSTweenComponent t in Alive()) {
				if (t.id == id) t.Complete();
			}
		}

		public static List<IHOTweenComponent> GetTweensById(string id, bool includeNested)
		{
			List<IHOTweenComponent> found = new List<IHOTweenComponent>();
			foreach (ABSTweenComponent t in Alive()) {
				if (t.id == id) found.Add(t);
				Sequence s = t as Sequence;
				if (includeNested && s != null) s.CollectById(id, found);
			}
			return found;
		}

		static bool IsFor(ABSTweenComponent t, object target)
		{
			Tweener tweener = t as Tweener;
			return t == target || (tweener != null && tweener.target == target);
		}

		internal static void Add(ABSTweenComponent t)
		{
			EnsureUpdater();
			tweens.Add(t);
		}

		internal static void Remove(ABSTweenComponent t)
		{
			tweens.Remove(t);
		}

		// A world reset destroys the updater: its tweens go with it.
		static void EnsureUpdater()
		{
			if (updater != null) return;
			tweens.Clear();
			GameObject go = new GameObject("HOTween");
			Object.DontDestroyOnLoad(go);
			updater = go.AddComponent<HOTweenUpdater>();
		}

		static List<ABSTweenComponent> Alive()
		{
			if (updater == null) tweens.Clear();
			return new List<ABSTweenComponent>(tweens);
		}

		internal static void Update(float dt)
		{
			foreach (ABSTweenComponent t in Alive()) {
				if (t.destroyed) continue;
				if (t.TargetGone) t.Kill();
				else t.Update(dt);
			}
		}
	}

	internal class HOTweenUpdater : MonoBehaviour
	{
		void Update()
		{
			HOTween.Update(Time.deltaTime);
		}
	}
}
