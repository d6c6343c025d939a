// Small working replacement of HOTween: a sequence of tweeners and intervals placed on one timeline
using System;
using System.Collections.Generic;

namespace Holoville.HOTween
{
	public class Sequence : ABSTweenComponent
	{
		class Item
		{
			internal float start;
			internal ABSTweenComponent tween;
		}

		readonly List<Item> items = new List<Item>();

		public Sequence(SequenceParms parms)
		{
			parms.InitComponent(this);
			isPaused = true;
			HOTween.Add(this);
		}

		public void Append(IHOTweenComponent tween)
		{
			Insert(duration, tween);
		}

		public void AppendInterval(float interval)
		{
			duration += interval;
		}

		public void Insert(float time, IHOTweenComponent tween)
		{
			ABSTweenComponent t = (ABSTweenComponent)tween;
			HOTween.Remove(t);
			t.owner = this;
			int i = items.Count;
			while (i > 0 && items[i - 1].start > time) i--;
			items.Insert(i, new Item { start = time, tween = t });
			duration = Math.Max(duration, time + t.FullDuration);
		}

		// Children after the position go back to their start, latest first; the others take their time in order,
		// so that the child that last began owns a property that several tween.
		internal override void ApplyAt(float lin, bool inverse)
		{
			float position = lin * duration;
			for (int i = items.Count - 1; i >= 0; i--) {
				Item item = items[i];
				if (item.start > position && item.tween.elapsed > 0f) item.tween.GoTo(0f, callbacksOn);
			}
			foreach (Item item in items) {
				if (item.start > position) continue;
				float t = Math.Min(position - item.start, item.tween.FullDuration);
				if (!item.tween.touched || t != item.tween.elapsed || (t >= item.tween.FullDuration && !item.tween.isComplete)) item.tween.GoTo(t, callbacksOn);
			}
		}

		internal override bool HasTarget(object target)
		{
			if (base.HasTarget(target)) return true;
			foreach (Item item in items) {
				if (item.tween.HasTarget(target)) return true;
			}
			return false;
		}

		internal void CollectById(string id, List<IHOTweenComponent> found)
		{
			foreach (Item item in items) {
				if (item.tween.id == id) found.Add(item.tween);
				Sequence s = item.tween as Sequence;
				if (s != null) s.CollectById(id, found);
			}
		}
	}
}
