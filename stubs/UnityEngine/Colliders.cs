// Stand-in for Unity's 2D bodies and colliders (Box2D) and the 3D Collider raycast: axis-aligned boxes, no rotation.
namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity, gravityScale = 1;
		public bool isKinematic, fixedAngle;
		internal Vector2 before;
		/// <summary>
		/// Force and torque are scaled only by deltaTime here; Unity also divides them by the
		/// body's mass and inertia.
		/// </summary>
		public void AddForce(Vector2 force) { velocity += force * Time.deltaTime; }
		public void AddTorque(float torque) { angularVelocity += torque * Time.deltaTime; }
	}

	public abstract class Collider2D : Behaviour
	{
		public bool isTrigger;
		internal abstract void Box(out Vector2 min, out Vector2 max);
		internal Rigidbody2D Body()
		{
			for (Transform t = transform; t != null; t = t.parent) { Rigidbody2D r = t.GetComponent<Rigidbody2D>(); if (r) return r; }
			return null;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one, offset;
		/// <summary>
		/// The box ignores the transform's rotation, unlike Unity, where a BoxCollider2D turns with
		/// its object.
		/// </summary>
		internal override void Box(out Vector2 min, out Vector2 max)
		{
			Vector3 s = transform.lossyScale;
			Vector2 c = (Vector2)transform.position + new Vector2(offset.x * s.x, offset.y * s.y);
			Vector2 h = new Vector2(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y)) / 2;
			min = c - h; max = c + h;
		}
	}

	public struct ContactPoint2D { public Vector2 point; }

	public class Collision2D
	{
		public Collider2D collider;
		public GameObject gameObject;
		public Vector2 relativeVelocity;
		public ContactPoint2D[] contacts;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit { public Vector3 point; public float distance; }

	// A box of the object's scale around its position.
	public class Collider : Component
	{
		public bool isTrigger;
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 p = transform.position, s = transform.lossyScale, h = new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)) / 2;
			float t;
			if (!Enter(ray.origin, ray.direction, p - h, p + h, out t) || t > maxDistance) return false;
			hitInfo.point = ray.origin + ray.direction * t;
			hitInfo.distance = t;
			return true;
		}

		// Distance along d (unit) at which a ray from o enters the box; false when it misses or starts inside.
		internal static bool Enter(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float t)
		{
			float[] O = { o.x, o.y, o.z }, D = { d.x, d.y, d.z }, lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (D[i] == 0) { t = 0; if (O[i] < lo[i] || O[i] > hi[i]) return false; continue; }
				float a = (lo[i] - O[i]) / D[i], b = (hi[i] - O[i]) / D[i];
				near = Mathf.Max(near, Mathf.Min(a, b)); far = Mathf.Min(far, Mathf.Max(a, b));
			}
			t = near;
			return near >= 0 && near <= far;
		}
	}
}
