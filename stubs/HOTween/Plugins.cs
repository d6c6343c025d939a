// Small working replacement of HOTween: the plug-ins that compute a member's value at a fraction of the tween
using System;
using Holoville.HOTween.Plugins.Core;
using UnityEngine;

namespace Holoville.HOTween.Plugins.Core
{
	public abstract class ABSTweenPlugin
	{
		internal EaseType? ease;
		internal bool relative;

		// Copied for each tweener, which then holds its own start and end.
		internal ABSTweenPlugin Copy() { return (ABSTweenPlugin)MemberwiseClone(); }

		internal abstract void Startup(object current, bool isFrom);

		internal abstract object Value(float f, object current);

		internal static float Lerp(float a, float b, float f) { return a + (b - a) * f; }

		// The end angles moved by whole turns to the nearest of the start, per axis.
		internal static Vector3 Nearest(Vector3 from, Vector3 to)
		{
			return new Vector3(from.x + Delta(from.x, to.x), from.y + Delta(from.y, to.y), from.z + Delta(from.z, to.z));
		}

		static float Delta(float a, float b)
		{
			float d = (b - a) % 360f;
			if (d > 180f) d -= 360f;
			if (d < -180f) d += 360f;
			return d;
		}
	}
}

namespace Holoville.HOTween.Plugins
{
	// A plain end value: float, int, Vector2, Vector3, Color, Quaternion, Rect, or Euler angles for a Quaternion.
	public class PlugValue : ABSTweenPlugin
	{
		readonly object value;
		object start, end;

		public PlugValue(object value)
		{
			this.value = value;
		}

		internal override void Startup(object current, bool isFrom)
		{
			object other = value;
			if (current is Quaternion && value is Vector3) {
				Vector3 from = ((Quaternion)current).eulerAngles;
				Vector3 to = relative ? from + (Vector3)value : Nearest(from, (Vector3)value);
				start = isFrom ? to : from;
				end = isFrom ? from : to;
				return;
			}
			if (relative) other = Add(current, value);
			start = isFrom ? other : current;
			end = isFrom ? current : other;
		}

		internal override object Value(float f, object current)
		{
			if (current is Quaternion && start is Vector3) return Quaternion.Euler((Vector3)Mix(start, end, f, start));
			return Mix(start, end, f, current);
		}

		static object Add(object a, object b)
		{
			if (a is Vector3) return (Vector3)a + (Vector3)b;
			if (a is Vector2) return (Vector2)a + (Vector2)b;
			if (a is Color) {
				Color x = (Color)a, y = (Color)b;
				return new Color(x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a);
			}
			if (a is Quaternion) return (Quaternion)a * (Quaternion)b;
			if (a is Rect) {
				Rect x = (Rect)a, y = (Rect)b;
				return new Rect(x.x + y.x, x.y + y.y, x.width + y.width, x.height + y.height);
			}
			return Convert.ToDouble(a) + Convert.ToDouble(b);
		}

		static object Mix(object a, object b, float f, object current)
		{
			if (current is Vector3) {
				Vector3 x = (Vector3)a, y = (Vector3)b;
				return new Vector3(Lerp(x.x, y.x, f), Lerp(x.y, y.y, f), Lerp(x.z, y.z, f));
			}
			if (current is Vector2) {
				Vector2 x = (Vector2)a, y = (Vector2)b;
				return new Vector2(Lerp(x.x, y.x, f), Lerp(x.y, y.y, f));
			}
			if (current is Color) {
				Color x = (Color)a, y = (Color)b;
				return new Color(Lerp(x.r, y.r, f), Lerp(x.g, y.g, f), Lerp(x.b, y.b, f), Lerp(x.a, y.a, f));
			}
			if (current is Quaternion) return Slerp((Quaternion)a, (Quaternion)b, f);
			if (current is Rect) {
				Rect x = (Rect)a, y = (Rect)b;
				return new Rect(Lerp(x.x, y.x, f), Lerp(x.y, y.y, f), Lerp(x.width, y.width, f), Lerp(x.height, y.height, f));
			}
			double v = Convert.ToDouble(a) + (Convert.ToDouble(b) - Convert.ToDouble(a)) * f;
			if (current is int) return (int)Math.Round(v);
			return Convert.ChangeType(v, current.GetType());
		}

		static Quaternion Slerp(Quaternion a, Quaternion b, float f)
		{
			double dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			float sign = 1f;
			if (dot < 0) { dot = -dot; sign = -1f; }
			double wa = 1 - f, wb = f;
			if (dot < 0.9995) {
				double angle = Math.Acos(dot), sin = Math.Sin(angle);
				wa = Math.Sin((1 - f) * angle) / sin;
				wb = Math.Sin(f * angle) / sin;
			}
			float ka = (float)wa, kb = (float)wb * sign;
			Quaternion q = new Quaternion(a.x * ka + b.x * kb, a.y * ka + b.y * kb, a.z * ka + b.z * kb, a.w * ka + b.w * kb);
			float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}
	}
}
