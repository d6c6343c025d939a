// Stand-in for the Unity engine (not rebuilt): Transform, the parent/child tree with local and world position, rotation and scale
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTr;

		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Vector3 localScl = Vector3.one;

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }

		public Transform parent
		{
			get { return parentTr; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == parentTr) return;
			bool was = gameObject.activeInHierarchy;
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			if (!ReferenceEquals(parentTr, null)) parentTr.children.Remove(this);
			parentTr = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = p != null ? p.lossyScale : Vector3.one;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			if (was != gameObject.activeInHierarchy) World.Propagate(gameObject, !was);
		}

		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

		public Transform root { get { Transform t = this; while (t.parentTr != null) t = t.parentTr; return t; } }
		public int childCount { get { return children.Count; } }
		/// <summary>
		/// An index out of range throws the list's ArgumentOutOfRangeException here, whereas Unity
		/// throws a UnityException.
		/// </summary>
		public Transform GetChild(int index) { return children[index]; }

		// Children by name or "a/b" path, or a "/Root/child" path from a root; inactive ones included.
		public Transform Find(string name)
		{
			if (name.StartsWith("/")) { GameObject root = World.Find(name, true); return root != null ? root.transform : null; }
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children)
					if (c.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
		public Transform FindChild(string name) { return Find(name); }

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = localPosition + localRotation * Vector3.Scale(localScale, p);
			return parentTr == null ? local : parentTr.TransformPoint(local);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 q = parentTr == null ? p : parentTr.InverseTransformPoint(p);
			q = Quaternion.Inverse(localRotation) * (q - localPosition);
			return new Vector3(Div(q.x, localScale.x), Div(q.y, localScale.y), Div(q.z, localScale.z));
		}
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

		public Vector3 position
		{
			get { return parentTr == null ? localPosition : parentTr.TransformPoint(localPosition); }
			set { localPosition = parentTr == null ? value : parentTr.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentTr == null ? localRotation : parentTr.rotation * localRotation; }
			set { localRotation = parentTr == null ? value : Quaternion.Inverse(parentTr.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return parentTr == null ? localScale : Vector3.Scale(parentTr.lossyScale, localScale); } }

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		// In the object's own axes, as Unity's default Space.Self.
		public void Translate(Vector3 translation) { position += TransformDirection(translation); }
		public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }
	}
}
