// Stand-in for the Unity engine: a plain 2D physics step with boxes, gravity and forces; no
// rotation, scale, friction, joints or continuous collision.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;
		internal float mass = 1;
		internal Vector2 force;

		public void AddForce(Vector2 force) { this.force = this.force + force; }
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;

		// The body on this object or its nearest parent.
		internal Rigidbody2D body
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody2D b = t.GetComponent<Rigidbody2D>();
					if (b)
						return b;
				}
				return null;
			}
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;

		internal Vector2 center { get { return (Vector2)transform.position + offset; } }
	}

	public class Collision2D
	{
		public GameObject gameObject { get; internal set; }
	}

	public struct RaycastHit2D
	{
		internal Collider2D collider;

		public static implicit operator bool(RaycastHit2D hit) { return hit.collider; }
	}

	public static class LayerMask
	{
		public static int NameToLayer(string layerName)
		{
			switch (layerName)
			{
				case "Default": return 0;
				case "Ignore Raycast": return 2;
				case "Ground": return 8;
				default: return -1;
			}
		}
	}

	public static class Physics2D
	{
		static readonly Vector2 gravity = new Vector2(0, -9.81f);
		internal static readonly Dictionary<(int, int), (BoxCollider2D a, BoxCollider2D b)> contacts = new Dictionary<(int, int), (BoxCollider2D, BoxCollider2D)>();

		static BoxCollider2D[] Colliders()
		{
			return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider2D>()).Where(c => c.enabled).ToArray();
		}

		// The nearest enabled collider on a layer in the mask whose box the segment crosses.
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
		{
			RaycastHit2D hit = new RaycastHit2D();
			float nearest = float.MaxValue;
			foreach (BoxCollider2D c in Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0)
					continue;
				float t = Cross(start, end, c.center - c.size / 2, c.center + c.size / 2);
				if (t < nearest)
				{
					nearest = t;
					hit.collider = c;
				}
			}
			return hit;
		}

		// The fraction of the segment at which it enters the box, or MaxValue when it misses.
		static float Cross(Vector2 start, Vector2 end, Vector2 min, Vector2 max)
		{
			float enter = 0, leave = 1;
			float[] s = { start.x, start.y }, d = { end.x - start.x, end.y - start.y }, lo = { min.x, min.y }, hi = { max.x, max.y };
			for (int i = 0; i < 2; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (s[i] < lo[i] || s[i] > hi[i])
						return float.MaxValue;
					continue;
				}
				float t1 = (lo[i] - s[i]) / d[i], t2 = (hi[i] - s[i]) / d[i];
				enter = Math.Max(enter, Math.Min(t1, t2));
				leave = Math.Min(leave, Math.Max(t1, t2));
			}
			return enter <= leave ? enter : float.MaxValue;
		}

		// How far two boxes overlap on each axis; negative is a gap.
		static Vector2 Overlap(BoxCollider2D a, BoxCollider2D b)
		{
			Vector2 d = a.center - b.center, reach = (a.size + b.size) / 2;
			return new Vector2(reach.x - Math.Abs(d.x), reach.y - Math.Abs(d.y));
		}

		internal static void Step(float dt)
		{
			foreach (Rigidbody2D b in Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b).ToArray())
			{
				b.velocity = b.velocity + (gravity * b.gravityScale + b.force / b.mass) * dt;
				b.force = Vector2.zero;
				b.transform.position = b.transform.position + (Vector3)(b.velocity * dt);
			}

			BoxCollider2D[] colliders = Colliders();
			Rigidbody2D[] bodies = colliders.Select(c => c.body).ToArray();
			// A body's solid box is pushed out of solid boxes that have no body.
			for (int i = 0; i < colliders.Length; i++)
			{
				for (int j = 0; j < colliders.Length; j++)
				{
					BoxCollider2D a = colliders[i], s = colliders[j];
					Rigidbody2D body = bodies[i];
					Vector2 o = Overlap(a, s);
					if (!body || bodies[j] || a.isTrigger || s.isTrigger || o.x <= 0 || o.y <= 0)
						continue;
					Vector2 d = a.center - s.center;
					if (o.x < o.y)
					{
						body.transform.position = body.transform.position + new Vector3(Mathf.Sign(d.x) * o.x, 0, 0);
						body.velocity.x = 0;
					}
					else
					{
						body.transform.position = body.transform.position + new Vector3(0, Mathf.Sign(d.y) * o.y, 0);
						body.velocity.y = 0;
					}
				}
			}

			// Boxes that overlap or touch are in contact; a new contact sends Enter, an ended
			// trigger contact Exit.
			Dictionary<(int, int), (BoxCollider2D, BoxCollider2D)> current = new Dictionary<(int, int), (BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < colliders.Length; i++)
			{
				for (int j = i + 1; j < colliders.Length; j++)
				{
					BoxCollider2D a = colliders[i], b = colliders[j];
					Rigidbody2D ba = bodies[i], bb = bodies[j];
					Vector2 o = Overlap(a, b);
					if ((ba || bb) && !ReferenceEquals(ba, bb) && o.x >= -0.01f && o.y >= -0.01f)
						current[(a.id, b.id)] = (a, b);
				}
			}
			foreach (KeyValuePair<(int, int), (BoxCollider2D a, BoxCollider2D b)> c in current)
				if (!contacts.ContainsKey(c.Key))
					Tell(c.Value.a, c.Value.b, "Enter");
			foreach (KeyValuePair<(int, int), (BoxCollider2D a, BoxCollider2D b)> c in contacts)
				if (!current.ContainsKey(c.Key) && (c.Value.a.isTrigger || c.Value.b.isTrigger))
					Tell(c.Value.a, c.Value.b, "Exit");
			contacts.Clear();
			foreach (KeyValuePair<(int, int), (BoxCollider2D a, BoxCollider2D b)> c in current)
				contacts[c.Key] = c.Value;
		}

		// Sent to every script on each collider's own object, enabled or not.
		static void Tell(Collider2D a, Collider2D b, string phase)
		{
			bool trigger = a.isTrigger || b.isTrigger;
			foreach ((Collider2D self, Collider2D other) in new[] { (a, b), (b, a) })
			{
				if (!self || !other)
					continue;
				object message = trigger ? other : new Collision2D { gameObject = other.gameObject };
				foreach (MonoBehaviour s in self.gameObject.components.OfType<MonoBehaviour>().ToArray())
					if (s)
						Engine.Call(s, (trigger ? "OnTrigger" : "OnCollision") + phase + "2D", message);
			}
		}
	}
}
