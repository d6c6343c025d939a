// Small working replacement of HOTween: the named plug-ins (one axis of a Vector3, a path of points, a rotation by Euler angles)
using System;
using Holoville.HOTween.Plugins.Core;
using UnityEngine;

namespace Holoville.HOTween
{
	// One axis of a Vector3 member, the other axes left as they are.
	public abstract class PlugVector3Axis : ABSTweenPlugin
	{
		readonly float value;
		readonly bool isY;
		float start, end;

		internal PlugVector3Axis(float endVal, bool isY)
		{
			value = endVal;
			this.isY = isY;
		}

		internal override void Startup(object current, bool isFrom)
		{
			Vector3 v = (Vector3)current;
			float from = isY ? v.y : v.x, to = relative ? from + value : value;
			start = isFrom ? to : from;
			end = isFrom ? from : to;
		}

		internal override object Value(float f, object current)
		{
			Vector3 v = (Vector3)current;
			if (isY) v.y = Lerp(start, end, f);
			else v.x = Lerp(start, end, f);
			return v;
		}
	}

	public class PlugVector3X : PlugVector3Axis
	{
		public PlugVector3X(float endVal) : base(endVal, false) { }
		public PlugVector3X(float endVal, EaseType easeType) : base(endVal, false) { ease = easeType; }
	}

	public class PlugVector3Y : PlugVector3Axis
	{
		public PlugVector3Y(float endVal) : base(endVal, true) { }
		public PlugVector3Y(float endVal, EaseType easeType) : base(endVal, true) { ease = easeType; }
	}

	public class PlugQuaternion : ABSTweenPlugin
	{
		readonly Vector3 value;
		bool beyond360;
		Vector3 start, end;

		public PlugQuaternion(Vector3 endVal, EaseType easeType, bool isRelative)
		{
			value = endVal;
			ease = easeType;
			relative = isRelative;
		}

		// With beyond360 the Euler angles are taken as given (whole turns included), else the nearest way round.
		public PlugQuaternion Beyond360(bool beyond360)
		{
			this.beyond360 = beyond360;
			return this;
		}

		internal override void Startup(object current, bool isFrom)
		{
			Vector3 from = ((Quaternion)current).eulerAngles;
			Vector3 to = relative ? from + value : beyond360 ? value : Nearest(from, value);
			start = isFrom ? to : from;
			end = isFrom ? from : to;
		}

		internal override object Value(float f, object current)
		{
			return Quaternion.Euler(Lerp(start.x, end.x, f), Lerp(start.y, end.y, f), Lerp(start.z, end.z, f));
		}
	}

	// The points are the path as given; a Curved path passes through them on a Catmull-Rom spline.
	public class PlugVector3Path : ABSTweenPlugin
	{
		readonly Vector3[] points;
		readonly PathType pathType;
		internal bool orient;
		float[] ends;

		public PlugVector3Path(Vector3[] path, PathType pathType)
		{
			points = path;
			this.pathType = pathType;
		}

		public PlugVector3Path OrientToPath()
		{
			orient = true;
			return this;
		}

		internal override void Startup(object current, bool isFrom)
		{
			ends = new float[points.Length];
			for (int i = 1; i < points.Length; i++) ends[i] = ends[i - 1] + (points[i] - points[i - 1]).magnitude;
		}

		internal override object Value(float f, object current)
		{
			return PointAt(f);
		}

		Vector3 PointAt(float f)
		{
			if (points.Length < 2) return points.Length == 0 ? Vector3.zero : points[0];
			float length = ends[ends.Length - 1];
			float d = Math.Max(0f, Math.Min(f, 1f)) * length;
			int i = 1;
			while (i < points.Length - 1 && ends[i] < d) i++;
			float seg = ends[i] - ends[i - 1];
			float t = seg > 0f ? (d - ends[i - 1]) / seg : 1f;
			Vector3 p1 = points[i - 1], p2 = points[i];
			if (pathType == PathType.Linear) return p1 + (p2 - p1) * t;
			Vector3 p0 = i > 1 ? points[i - 2] : p1, p3 = i < points.Length - 1 ? points[i + 1] : p2;
			float t2 = t * t, t3 = t2 * t;
			return (p1 * 2f + (p2 - p0) * t + (p0 * 2f - p1 * 5f + p2 * 4f - p3) * t2 + (p1 * 3f - p0 - p2 * 3f + p3) * t3) * 0.5f;
		}

		// Turns the transform's forward axis along the path, up staying up.
		internal void Orient(Transform transform, bool local, float f)
		{
			Vector3 a = PointAt(f), b = PointAt(Math.Min(f + 0.01f, 1f));
			if (f >= 0.99f) { b = a; a = PointAt(0.99f); }
			Vector3 dir = b - a;
			if (dir.sqrMagnitude < 1e-10f) return;
			dir = dir * (1f / dir.magnitude);
			float pitch = -(float)(Math.Asin(Math.Max(-1f, Math.Min(dir.y, 1f))) * 180 / Math.PI);
			float yaw = (float)(Math.Atan2(dir.x, dir.z) * 180 / Math.PI);
			Quaternion q = Quaternion.Euler(pitch, yaw, 0f);
			if (local) transform.localRotation = q;
			else transform.rotation = q;
		}
	}
}
