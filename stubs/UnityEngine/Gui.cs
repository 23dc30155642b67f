// Stand-in for Unity's 2D drawing data and immediate GUI: textures, GUITexture, GUIText, TextMesh, GUI, GUIStyle, GUISkin.
// Nothing is drawn; GUI.Button answers the frame's click; a text field clicked into takes the keys typed after.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width = 64, height = 64;
	}
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
	public class Sprite : Object { }
	public class Font : Object { }

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 1);
		public Texture texture;
		public Rect pixelInset;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
		public Vector2 pixelOffset;
		public int fontSize;
		// Screen rectangle of the text: at the object's viewport position, a size from the text and font size.
		public Rect GetScreenRect()
		{
			// The width is a guess of 0.6 of the font size per character, using 16 when fontSize
			// is 0, where Unity measures the drawn text; for example, "Score" at size 20 gives 60
			// by 20.
			float size = fontSize > 0 ? fontSize : 16;
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelOffset.x, p.y * Screen.height + pixelOffset.y, text.Length * size * 0.6f, size);
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class GUIStyleState { public Color textColor = Color.black; }
	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;
		public Font font;
		public GUIStyleState normal = new GUIStyleState();
		public static GUIStyle none { get { return new GUIStyle(); } }
	}
	public class GUISettings
	{
		public bool doubleClickSelectsWord;
		public float cursorFlashSpeed;
		public Color cursorColor, selectionColor;
	}
	public class GUISkin : Object
	{
		public Font font;
		public GUIStyle label = new GUIStyle();
		public GUISettings settings = new GUISettings();
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static bool enabled = true;
		public static GUISkin skin = new GUISkin();
		static readonly Stack<Vector2> offsets = new Stack<Vector2>();
		static Rect? focus; // keyboard focus: the field the last click fell inside

		internal static void BeginFrame()
		{
			offsets.Clear(); offsets.Push(Vector2.zero); enabled = true; color = Color.white;
			if (Input.GetMouseButtonDown(0)) focus = null;
		}
		internal static void Reset() { focus = null; }

		static Rect Placed(Rect r)
		{
			Vector2 o = offsets.Count > 0 ? offsets.Peek() : Vector2.zero;
			return new Rect(r.x + o.x, r.y + o.y, r.width, r.height);
		}

		// True when this frame's click falls inside the rectangle (GUI y grows downward).
		static bool Clicked(Rect r)
		{
			if (!enabled || !Input.GetMouseButtonDown(0)) return false;
			Vector3 m = Input.mousePosition;
			return Placed(r).Contains(new Vector2(m.x, Screen.height - m.y));
		}

		static string Field(Rect r, string text)
		{
			if (Clicked(r) && focus == null) focus = Placed(r); // the first field under the click uses it
			if (!enabled || !focus.Equals(Placed(r))) return text;
			foreach (char c in Input.typing)
				text = c != '\b' ? text + c : text.Substring(0, Math.Max(text.Length - 1, 0));
			Input.typing = "";
			return text;
		}
		/// <summary>
		/// Reports the frame the mouse goes down inside the rectangle, unlike Unity, where a button
		/// fires when the mouse is released over it.
		/// </summary>
		public static bool Button(Rect position, string text) { return Clicked(position); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Clicked(position); }
		public static bool Button(Rect position, Texture image) { return Clicked(position); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Clicked(position); }
		public static void Label(Rect position, string text) { }
		public static void Label(Rect position, string text, GUIStyle style) { }
		public static void Label(Rect position, Texture image) { }
		public static void Label(Rect position, Texture image, GUIStyle style) { }
		public static void Box(Rect position, string text) { }
		public static void Box(Rect position, Texture image) { }
		public static void Box(Rect position, Texture image, GUIStyle style) { }
		public static void DrawTexture(Rect position, Texture image) { }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { }
		public static string TextField(Rect position, string text) { return Field(position, text); }
		public static string PasswordField(Rect position, string password, char maskChar) { return Field(position, password); }
		public static string TextArea(Rect position, string text, GUIStyle style) { return Field(position, text); }
		public static void BeginGroup(Rect position)
		{
			Vector2 o = offsets.Count > 0 ? offsets.Peek() : Vector2.zero;
			offsets.Push(new Vector2(o.x + position.x, o.y + position.y));
		}
		public static void EndGroup() { if (offsets.Count > 1) offsets.Pop(); }
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical)
		{
			// Nothing scrolls, so scrollPosition comes back unchanged and nothing is clipped to
			// position; viewRect and both flags are ignored, unlike Unity's scroll view.
			BeginGroup(new Rect(position.x - scrollPosition.x, position.y - scrollPosition.y, 0, 0));
			return scrollPosition;
		}
		public static void EndScrollView() { EndGroup(); }
	}
}
