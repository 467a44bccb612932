/*
 * Stand-in for the Unity engine: a plain 2D physics. Dynamic bodies fall and move by velocity and
 * force; kinematic ones only by their transform. Circles and boxes meet without rotation: solid
 * contacts push apart and bounce, and send OnCollisionEnter2D, then OnCollisionStay2D each step;
 * triggers send OnTriggerEnter2D once on entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum RigidbodyType2D
	{
		Dynamic,
		Kinematic,
		Static
	}

	public class PhysicsMaterial2D : Object
	{
		public float bounciness;
	}

	public class Rigidbody2D : Component
	{
		public RigidbodyType2D bodyType;
		public Vector2 velocity;
		public float angularVelocity;
		public float mass = 1f;
		public float gravityScale = 1f;
		internal Vector2 force;

		public bool isKinematic
		{
			get { return bodyType == RigidbodyType2D.Kinematic; }
			set { bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
		}

		public void AddForce(Vector2 force) { this.force += force; }
	}

	public abstract class Collider2D : Behaviour
	{
		public bool isTrigger;
		public PhysicsMaterial2D sharedMaterial;
		public Vector2 offset;

		public Rigidbody2D attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody2D>() != null)
						return t.GetComponent<Rigidbody2D>();
				return null;
			}
		}

		internal Vector2 Center { get { return transform.position + Vector3.Scale(offset, transform.lossyScale); } }
		/// <summary>Half the box's size, or the circle's radius in x.</summary>
		internal abstract Vector2 Half { get; }
		internal virtual bool IsCircle { get { return false; } }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override bool IsCircle { get { return true; } }

		internal override Vector2 Half
		{
			get
			{
				float r = radius * Math.Max(Math.Abs(transform.lossyScale.x), Math.Abs(transform.lossyScale.y));
				return new Vector2(r, r);
			}
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal override Vector2 Half { get { return Abs(Vector3.Scale(size, transform.lossyScale) / 2); } }
		internal static Vector2 Abs(Vector2 v) { return new Vector2(Math.Abs(v.x), Math.Abs(v.y)); }
	}

	/// <summary>Takes the box of its sprite.</summary>
	public class PolygonCollider2D : Collider2D
	{
		internal override Vector2 Half
		{
			get
			{
				SpriteRenderer r = GetComponent<SpriteRenderer>();
				Vector3 size = r != null && r.sprite != null ? r.sprite.bounds.size : Vector3.one;
				return BoxCollider2D.Abs(Vector3.Scale(size, transform.lossyScale) / 2);
			}
		}
	}

	public class Collision2D
	{
		public Collider2D collider { get; internal set; }
		public Transform transform { get { return collider.transform; } }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
		static HashSet<long> touching = new HashSet<long>();

		static List<Collider2D> Colliders()
		{
			return Engine.Live().SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled && !c.destroyed).ToList();
		}

		/// <summary>The collider under the point, the last made first; the direction is not used.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			Collider2D hit = Enumerable.Reverse(Colliders()).FirstOrDefault(c => Overlap(c, origin, Vector2.zero, false).x >= 0);
			return new RaycastHit2D { collider = hit };
		}

		static bool Live(Collider2D c) { return c.enabled && !c.destroyed && c.gameObject.activeInHierarchy; }
		static bool Moves(Rigidbody2D b) { return b != null && b.bodyType != RigidbodyType2D.Static; }
		static bool Dynamic(Rigidbody2D b) { return b != null && b.bodyType == RigidbodyType2D.Dynamic; }

		internal static void Step(float dt)
		{
			foreach (Rigidbody2D b in Engine.Live().SelectMany(g => g.components.OfType<Rigidbody2D>()).Where(Dynamic).ToList())
			{
				b.velocity += gravity * (b.gravityScale * dt) + b.force * (dt / b.mass);
				b.force = Vector2.zero;
				b.transform.position += (Vector3)(b.velocity * dt);
			}
			var now = new HashSet<long>();
			List<Collider2D> all = Colliders();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider2D a = all[i], c = all[j];
					Rigidbody2D ra = a.attachedRigidbody, rc = c.attachedRigidbody;
					if (ra == rc || !(Moves(ra) || Moves(rc)) || !Live(a) || !Live(c))
						continue;
					bool trigger = a.isTrigger || c.isTrigger;
					if (!trigger && !(Dynamic(ra) || Dynamic(rc)))
						continue;
					Vector3 hit = Overlap(a, c.Center, c.Half, c.IsCircle);
					if (hit.x < 0)
						continue;
					long key = (long)Math.Min(a.id, c.id) << 32 | (uint)Math.Max(a.id, c.id);
					now.Add(key);
					bool known = touching.Contains(key);
					if (trigger)
					{
						if (!known)
							Notify("OnTriggerEnter2D", a, c, c, a);
						continue;
					}
					Resolve(ra, rc, new Vector2(hit.y, hit.z), hit.x, a, c);
					var toA = new Collision2D { collider = c };
					var toC = new Collision2D { collider = a };
					Notify(known ? "OnCollisionStay2D" : "OnCollisionEnter2D", a, c, toA, toC);
				}
			touching = now;
		}

		static void Notify(string message, Collider2D a, Collider2D c, object toA, object toC)
		{
			foreach (var side in new[] { Tuple.Create(a, toA), Tuple.Create(c, toC) })
			{
				GameObject own = side.Item1.gameObject;
				Rigidbody2D body = side.Item1.attachedRigidbody;
				own.SendMessage(message, side.Item2);
				if (body != null && body.gameObject != own)
					body.gameObject.SendMessage(message, side.Item2);
			}
		}

		/// <summary>Pushes the bodies apart along n (from a to c) and bounces their velocities.</summary>
		static void Resolve(Rigidbody2D ra, Rigidbody2D rc, Vector2 n, float depth, Collider2D a, Collider2D c)
		{
			float wa = Dynamic(ra) ? 1f / ra.mass : 0f, wc = Dynamic(rc) ? 1f / rc.mass : 0f;
			if (wa > 0)
				ra.transform.position -= (Vector3)(n * (depth * wa / (wa + wc)));
			if (wc > 0)
				rc.transform.position += (Vector3)(n * (depth * wc / (wa + wc)));
			Vector2 va = wa > 0 ? ra.velocity : Vector2.zero, vc = wc > 0 ? rc.velocity : Vector2.zero;
			Vector2 rel = vc - va;
			float vn = Vector2.Dot(rel, n);
			if (vn >= 0)
				return;
			float bounce = Math.Max(a.sharedMaterial != null ? a.sharedMaterial.bounciness : 0f, c.sharedMaterial != null ? c.sharedMaterial.bounciness : 0f);
			float j = -(1 + (vn < -1f ? bounce : 0f)) * vn / (wa + wc);
			Vector2 tangent = rel - n * vn;
			float slide = tangent.magnitude, mu = 0.4f;
			Vector2 impulse = n * j - (slide > 1e-6f ? tangent / slide * Math.Min(slide / (wa + wc), mu * j) : Vector2.zero);
			if (wa > 0)
				ra.velocity -= impulse * wa;
			if (wc > 0)
				rc.velocity += impulse * wc;
		}

		/// <summary>
		/// Whether collider a meets a circle (or box) at center with half size half: x is the depth
		/// (negative when apart), y and z the normal from a towards the other.
		/// </summary>
		static Vector3 Overlap(Collider2D a, Vector2 center, Vector2 half, bool circle)
		{
			Vector2 ca = a.Center, ha = a.Half, d = center - ca;
			if (a.IsCircle && circle)
			{
				float dist = d.magnitude, depth = ha.x + half.x - dist;
				return dist < 1e-6f ? new Vector3(depth, 0, 1) : new Vector3(depth, d.x / dist, d.y / dist);
			}
			if (a.IsCircle || circle)
			{
				Vector2 boxCenter = circle ? ca : center, boxHalf = circle ? ha : half, point = circle ? center : ca;
				float r = circle ? half.x : ha.x;
				Vector2 local = point - boxCenter;
				var nearest = new Vector2(Math.Max(-boxHalf.x, Math.Min(boxHalf.x, local.x)), Math.Max(-boxHalf.y, Math.Min(boxHalf.y, local.y)));
				Vector2 away = local - nearest;
				float dist = away.magnitude;
				Vector3 result;
				if (dist > 1e-6f)
					result = new Vector3(r - dist, away.x / dist, away.y / dist);
				else
				{
					float px = boxHalf.x - Math.Abs(local.x), py = boxHalf.y - Math.Abs(local.y);
					result = px < py ? new Vector3(r + px, Math.Sign(local.x) >= 0 ? 1 : -1, 0) : new Vector3(r + py, 0, Math.Sign(local.y) >= 0 ? 1 : -1);
				}
				return circle ? result : new Vector3(result.x, -result.y, -result.z);
			}
			float ox = ha.x + half.x - Math.Abs(d.x), oy = ha.y + half.y - Math.Abs(d.y);
			if (ox < 0 || oy < 0)
				return new Vector3(Math.Min(ox, oy), 0, 0);
			return ox < oy ? new Vector3(ox, d.x >= 0 ? 1 : -1, 0) : new Vector3(oy, 0, d.y >= 0 ? 1 : -1);
		}
	}
}
