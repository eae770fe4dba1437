// Stand-in for Unity: 2D colliders, Physics2D.Raycast (a point test under the origin) and Physics.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Raycast ignores its direction and tests only the origin point, returning the overlapping
	/// circle collider with the smallest z. Unity instead casts along the direction.
	/// </summary>
	public class Collider2D : Behaviour
	{
		public Vector2 offset;

		internal virtual bool OverlapPoint(Vector2 point) { return false; }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		internal override bool OverlapPoint(Vector2 point)
		{
			Vector3 s = transform.lossyScale;
			Vector2 c = transform.TransformPoint(offset);
			float r = radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
			return (point - c).magnitude <= r;
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;

		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics2D
	{
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			Collider2D best = null;
			var all = new List<Collider2D>();
			foreach (GameObject root in EngineLoop.roots.ToArray()) all.AddRange(root.GetComponentsInChildren<Collider2D>());
			foreach (Collider2D c in all)
				if (c.OverlapPoint(origin) && (best == null || c.transform.position.z < best.transform.position.z))
					best = c;
			return new RaycastHit2D { collider = best };
		}

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true) { }
	}

	public static class Physics
	{
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true) { }
	}
}
