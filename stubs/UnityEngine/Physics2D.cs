// Stand-in for Unity's UnityEngine.Physics2D (Box2D): gravity and motion of bodies, box contacts with their messages and push-out, raycasts.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point;
		public float distance;
		public Transform transform { get { return collider ? collider.transform : null; } }
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider; }
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
		const float Slop = 0.001f;
		class Contact { public Collider2D a, b; public bool trigger; public Vector2 point; }
		static List<Contact> touching = new List<Contact>();

		static List<Collider2D> Colliders()
		{
			List<Collider2D> list = new List<Collider2D>();
			foreach (GameObject g in Engine.SceneObjects())
				if (g.activeInHierarchy) foreach (Collider2D c in g.GetComponents<Collider2D>()) if (c.enabled) list.Add(c);
			return list;
		}

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) { return Raycast(origin, direction, float.PositiveInfinity); }
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
		{
			RaycastHit2D hit = new RaycastHit2D();
			direction = direction.normalized;
			foreach (Collider2D c in Colliders())
			{
				Vector2 min, max; float t;
				c.Box(out min, out max);
				if (Collider.Enter(origin, direction, new Vector3(min.x, min.y, -1), new Vector3(max.x, max.y, 1), out t) && t <= distance && (!hit || t < hit.distance))
				{
					hit.collider = c; hit.distance = t; hit.point = origin + direction * t;
				}
			}
			return hit;
		}

		internal static void Simulate(float dt)
		{
			foreach (GameObject g in Engine.SceneObjects())
				if (g.activeInHierarchy) foreach (Rigidbody2D r in g.GetComponents<Rigidbody2D>())
				{
					if (!r.isKinematic)
					{
						// Gravity is the only force applied here, and no drag slows the body.
						r.velocity += gravity * r.gravityScale * dt;
						r.transform.position += (Vector3)(r.velocity * dt);
						if (!r.fixedAngle) r.transform.Rotate(new Vector3(0, 0, r.angularVelocity * dt));
					}
					r.before = r.velocity;
				}
			List<Collider2D> cs = Colliders();
			int n = cs.Count;
			Rigidbody2D[] bs = new Rigidbody2D[n];
			Vector2[] mins = new Vector2[n], maxs = new Vector2[n];
			for (int i = 0; i < n; i++) { bs[i] = cs[i].Body(); cs[i].Box(out mins[i], out maxs[i]); }
			List<Contact> now = new List<Contact>();
			for (int i = 0; i < n; i++)
				for (int j = 0; j < n && bs[i]; j++)
				{
					if (j == i || bs[j] && j < i || ReferenceEquals(bs[i], bs[j])) continue;
					bool trigger = cs[i].isTrigger || cs[j].isTrigger, da = bs[i] && !bs[i].isKinematic, db = bs[j] && !bs[j].isKinematic;
					if (!trigger && !da && !db) continue;
					float x0 = Mathf.Max(mins[i].x, mins[j].x), x1 = Mathf.Min(maxs[i].x, maxs[j].x);
					float y0 = Mathf.Max(mins[i].y, mins[j].y), y1 = Mathf.Min(maxs[i].y, maxs[j].y);
					if (x1 - x0 < -Slop || y1 - y0 < -Slop) continue;
					// The contact point is the centre of the overlap box, where Box2D gives the
					// points of its contact manifold.
					now.Add(new Contact { a = cs[i], b = cs[j], trigger = trigger, point = new Vector2(x0 + x1, y0 + y1) / 2 });
					if (trigger) continue;
					Vector2 d = (mins[i] + maxs[i] - mins[j] - maxs[j]) / 2;
					d = x1 - x0 < y1 - y0 ? new Vector2(Sign(d.x) * Mathf.Max(0, x1 - x0), 0) : new Vector2(0, Sign(d.y) * Mathf.Max(0, y1 - y0));
					// Two moving bodies each take half the overlap whatever their masses, unlike
					// Box2D, which weighs the response by mass; for example, an overlap of 0.2 in
					// x and 0.5 in y pushes each body 0.1 apart along x.
					if (da && db) d = d / 2;
					if (da) Push(bs[i], d, bs, mins, maxs);
					if (db) Push(bs[j], -d, bs, mins, maxs);
				}
			List<Contact> old = touching;
			touching = now;
			foreach (Contact c in old)
				if (c.a && c.b && !Has(now, c)) Send(c, "Exit");
			foreach (Contact c in now) Send(c, Has(old, c) ? "Stay" : "Enter");
		}

		static float Sign(float f) { return f < 0 ? -1 : 1; }

		static bool Has(List<Contact> list, Contact c)
		{
			return list.Exists(o => o.trigger == c.trigger && (ReferenceEquals(o.a, c.a) && ReferenceEquals(o.b, c.b) || ReferenceEquals(o.a, c.b) && ReferenceEquals(o.b, c.a)));
		}

		static void Push(Rigidbody2D r, Vector2 d, Rigidbody2D[] bs, Vector2[] mins, Vector2[] maxs)
		{
			r.transform.position += (Vector3)d;
			for (int k = 0; k < bs.Length; k++) if (ReferenceEquals(bs[k], r)) { mins[k] += d; maxs[k] += d; }
			if (r.velocity.x * d.x < 0) r.velocity.x = 0;
			if (r.velocity.y * d.y < 0) r.velocity.y = 0;
		}

		static void Send(Contact c, string phase)
		{
			Tell(c.a, c.b, c, phase);
			Tell(c.b, c.a, c, phase);
		}

		// Unity sends a contact to the collider's object and to its body's object.
		static void Tell(Collider2D me, Collider2D other, Contact c, string phase)
		{
			Rigidbody2D mb = me.Body(), ob = other.Body();
			object arg = other;
			if (!c.trigger) arg = new Collision2D {
				collider = other, gameObject = ob ? ob.gameObject : other.gameObject,
				relativeVelocity = (mb ? mb.before : Vector2.zero) - (ob ? ob.before : Vector2.zero),
				contacts = new[] { new ContactPoint2D { point = c.point } } };
			string msg = (c.trigger ? "OnTrigger" : "OnCollision") + phase + "2D";
			me.gameObject.SendMessage(msg, arg, SendMessageOptions.DontRequireReceiver);
			if (mb && mb.gameObject != me.gameObject) mb.gameObject.SendMessage(msg, arg, SendMessageOptions.DontRequireReceiver);
		}
	}
}
