// Stand-in for Unity's renderers, materials and particle systems: drawing data only (nothing is drawn), bounds, and visibility to the main camera.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = { new Material() };
		public string sortingLayerName = "Default";
		public int sortingOrder;
		public Vector2 size = Vector2.one; // the drawn size before scaling, set by the scene
		public bool isVisible { get; private set; }

		public Bounds bounds
		{
			get { Vector3 s = transform.lossyScale; return new Bounds(transform.position, new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), 0)); }
		}

		bool Seen(Camera cam)
		{
			Bounds b = bounds;
			Vector3 c = cam.transform.position;
			if (b.center.z <= c.z) return false;
			Vector2 h = cam.HalfView(b.center.z - c.z);
			return Mathf.Abs(b.center.x - c.x) < h.x + b.extents.x && Mathf.Abs(b.center.y - c.y) < h.y + b.extents.y;
		}

		internal static void UpdateVisibility()
		{
			// Only the main camera is checked, unlike Unity, where a renderer seen by any camera
			// counts as visible.
			Camera cam = Camera.main;
			foreach (GameObject g in Engine.SceneObjects())
				foreach (Renderer r in g.GetComponents<Renderer>())
				{
					bool v = cam && g.activeInHierarchy && r.enabled && r.Seen(cam);
					if (v == r.isVisible) continue;
					r.isVisible = v;
					if (g.activeInHierarchy) g.SendMessage(v ? "OnBecameVisible" : "OnBecameInvisible", SendMessageOptions.DontRequireReceiver);
				}
		}
	}

	public class SpriteRenderer : Renderer { public Sprite sprite; }

	public class MeshRenderer : Renderer { }

	public class Material
	{
		public Color color = Color.white;
		public Dictionary<string, Vector2> textureOffsets = new Dictionary<string, Vector2>();
		public void SetTextureOffset(string name, Vector2 offset) { textureOffsets[name] = offset; }
	}

	public class ParticleSystem : Component { public bool enableEmission = true; }
}
