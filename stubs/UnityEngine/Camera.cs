// Stand-in for Unity's UnityEngine.Camera: a perspective camera (field of view 60°, aspect from Screen) looking along +z from its transform.
namespace UnityEngine
{
	public enum TransparencySortMode { Default, Perspective, Orthographic }

	public class Camera : Behaviour
	{
		public TransparencySortMode transparencySortMode;

		public static Camera main
		{
			get
			{
				foreach (GameObject g in Engine.SceneObjects())
					if (g.activeInHierarchy && g.tag == "MainCamera") { Camera c = g.GetComponent<Camera>(); if (c && c.enabled) return c; }
				return null;
			}
		}

		// Half width and half height of the view at a depth in front of the camera.
		internal Vector2 HalfView(float depth)
		{
			float h = depth * (float)System.Math.Tan(System.Math.PI / 6);
			return new Vector2(h * Screen.width / Screen.height, h);
		}

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector2 h = HalfView(v.z);
			return transform.position + new Vector3((2 * v.x - 1) * h.x, (2 * v.y - 1) * h.y, v.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 p) { return ViewportToWorldPoint(new Vector3(p.x / Screen.width, p.y / Screen.height, p.z)); }

		public Ray ScreenPointToRay(Vector3 p)
		{
			p.z = 1;
			return new Ray(transform.position, ScreenToWorldPoint(p) - transform.position);
		}
	}
}
