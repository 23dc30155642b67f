// Stand-in for Unity's UnityEngine.Transform: position, scale and rotation through parents, and the hierarchy.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// World position and lossyScale combine parent offsets and scales but, unlike Unity, ignore
	/// parent rotation; rotation only reads and writes localRotation rather than the world rotation
	/// Unity gives.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		internal Transform parentRaw;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position
		{
			get { return parentRaw == null ? localPosition : parentRaw.position + Vector3.Scale(parentRaw.lossyScale, localPosition); }
			set
			{
				if (parentRaw == null) { localPosition = value; return; }
				Vector3 s = parentRaw.lossyScale, d = value - parentRaw.position;
				localPosition = new Vector3(Div(d.x, s.x), Div(d.y, s.y), Div(d.z, s.z));
			}
		}
		static float Div(float a, float b) { return b == 0 ? 0 : a / b; }
		public Vector3 lossyScale { get { return parentRaw == null ? localScale : Vector3.Scale(parentRaw.lossyScale, localScale); } }
		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }

		public Transform parent
		{
			get { return parentRaw; }
			set
			{
				Vector3 p = position;
				if (parentRaw != null) parentRaw.children.Remove(this);
				parentRaw = value;
				if (value != null) value.children.Add(this);
				position = p;
			}
		}
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
		public Transform root { get { return parentRaw == null ? this : parentRaw.root; } }

		public void Translate(Vector3 translation) { position = position + translation; }
		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
	}
}
