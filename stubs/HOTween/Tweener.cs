// Small working replacement of HOTween: a tween of named fields or properties of one target, found by reflection
using System;
using System.Collections.Generic;
using System.Reflection;
using Holoville.HOTween.Core.Easing;
using Holoville.HOTween.Plugins;
using Holoville.HOTween.Plugins.Core;
using UnityEngine;

namespace Holoville.HOTween
{
	public class Tweener : ABSTweenComponent
	{
		internal readonly object target;
		readonly EaseType ease;
		readonly bool isFrom;
		readonly List<MemberTween> members = new List<MemberTween>();
		bool initialized;

		class MemberTween
		{
			internal FieldInfo field;
			internal PropertyInfo property;
			internal ABSTweenPlugin plugin;

			internal object Get(object target) { return field != null ? field.GetValue(target) : property.GetValue(target, null); }

			internal void Set(object target, object value)
			{
				if (field != null) field.SetValue(target, value);
				else property.SetValue(target, value, null);
			}
		}

		internal Tweener(object target, float duration, TweenParms parms, bool isFrom)
		{
			this.target = target;
			this.duration = duration;
			this.isFrom = isFrom;
			parms.InitComponent(this);
			ease = parms.ease;
			foreach (TweenParms.PropValue p in parms.props) {
				MemberTween m = Find(target, p.name);
				if (m == null) {
					Debug.LogWarning("HOTween: " + target + " has no field or property named " + p.name);
					continue;
				}
				ABSTweenPlugin plugin = p.value as ABSTweenPlugin;
				m.plugin = plugin != null ? plugin.Copy() : new PlugValue(p.value);
				m.plugin.relative |= p.relative;
				members.Add(m);
			}
			HOTween.Add(this);
			if (isFrom) ApplyAt(0f, false);
		}

		static MemberTween Find(object target, string name)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type type = target == null ? null : target.GetType(); type != null; type = type.BaseType) {
				FieldInfo f = type.GetField(name, flags);
				if (f != null) return new MemberTween { field = f };
				PropertyInfo p = type.GetProperty(name, flags);
				if (p != null && p.CanRead && p.CanWrite) return new MemberTween { property = p };
			}
			return null;
		}

		internal override bool TargetGone
		{
			get { UnityEngine.Object o = target as UnityEngine.Object; return !ReferenceEquals(o, null) && o == null; }
		}

		internal override bool HasTarget(object target)
		{
			return base.HasTarget(target) || (target != null && this.target == target);
		}

		internal override void ApplyAt(float lin, bool inverse)
		{
			if (TargetGone) return;
			if (!initialized) {
				initialized = true;
				foreach (MemberTween m in members) m.plugin.Startup(m.Get(target), isFrom);
			}
			foreach (MemberTween m in members) {
				EaseType e = m.plugin.ease ?? ease;
				float f = inverse ? 1f - EaseFormulas.Evaluate(e, 1f - lin) : EaseFormulas.Evaluate(e, lin);
				m.Set(target, m.plugin.Value(f, m.Get(target)));
				PlugVector3Path path = m.plugin as PlugVector3Path;
				if (path != null && path.orient && target is Transform) path.Orient((Transform)target, m.property == null || m.property.Name != "position", f);
			}
		}
	}
}
