// Stand-in for the Unity engine (not rebuilt): Object, the base of every engine object (identity, null once destroyed, Destroy, Find)
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		readonly int instanceId = ++nextId;
		internal bool destroyed;
		internal string objName = "";

		public string name
		{
			get { Component c = this as Component; return c != null && c.go != null ? c.go.objName : objName; }
			set { Component c = this as Component; if (c != null && c.go != null) c.go.objName = value; else objName = value; }
		}

		public override string ToString() { return name + " (" + GetType().Name + ")"; }
		public override bool Equals(object other) { Object o = other as Object; return (o != null || other == null) && this == o; }
		public override int GetHashCode() { return instanceId; }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			World.pendingDestroys.Add(new World.PendingDestroy { obj = obj, time = Time.now + t });
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component) go = ((Component)target).gameObject;
			// Marks the root of the target's hierarchy even when the target is a child, whereas
			// Unity applies DontDestroyOnLoad only to root GameObjects.
			if (go != null) go.transform.root.gameObject.dontDestroyOnLoad = true;
		}

		internal static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in World.objects.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c) && !c.destroyed) found.Add(c);
			}
			return found.ToArray();
		}
	}
}
