// Stand-in for the Unity engine (not rebuilt): colliders and Physics.Raycast, which hits only what the host names
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale)); } }
	}

	public class Collider2D : Behaviour { }
	public class CircleCollider2D : Collider2D { }
	public class PolygonCollider2D : Collider2D { }

	public struct RaycastHit { }

	public static class Physics
	{
		// Hits EngineDriver.RaycastTarget when it is set, enabled and active; nothing else exists to hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Collider c = EngineDriver.RaycastTarget;
			return c != null && c.enabled && c.gameObject.activeInHierarchy && (layerMask & (1 << c.gameObject.layer)) != 0;
		}
	}
}
