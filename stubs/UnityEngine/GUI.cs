// Plain stand-in for the Unity engine (4.x API), which is not on these machines: immediate GUI
// that answers this frame's click and keeps a list of what it drew, screen-space GUI elements,
// and blank textures. Nothing is rendered.
using System.Collections.Generic;

namespace UnityEngine {
	public static class GUI {
		static readonly GUISkin fallback = new GUISkin();
		static GUISkin current;
		/// <summary>This frame's click in GUI pixels (origin top left), until a button uses it up.</summary>
		internal static Vector2? click;

		public static GUISkin skin {
			get { return current ?? fallback; }
			set { current = value; }
		}

		public static bool Button(Rect position, string text) {
			return Press(position, "button \"" + text + "\"");
		}

		public static bool Button(Rect position, string text, GUIStyle style) {
			return Button(position, text);
		}

		public static bool Button(Rect position, Texture image) {
			return Press(position, "button " + image.name);
		}

		public static void DrawTexture(Rect position, Texture image) {
			Host.drawn.Add("texture " + image.name + " " + position);
		}

		public static void Label(Rect position, string text) {
			Host.drawn.Add("label \"" + text + "\" " + position);
		}

		static bool Press(Rect position, string what) {
			Host.drawn.Add(what + " " + position);
			if (click == null || !position.Contains(click.Value)) return false;
			click = null;
			return true;
		}
	}

	public sealed class GUISkin {
		readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();

		public GUIStyle GetStyle(string name) {
			if (!styles.ContainsKey(name)) styles[name] = new GUIStyle();
			return styles[name];
		}
	}

	public sealed class GUIStyle {
	}

	/// <summary>Anchored at its object's position (x, y as fractions of the screen) plus pixelInset.</summary>
	public sealed class GUITexture : Behaviour {
		public Color color;
		public Rect pixelInset;

		/// <summary>Whether a point in screen pixels (origin bottom left) lies on the texture.</summary>
		public bool HitTest(Vector2 point) {
			Vector3 anchor = transform.position;
			return new Rect(anchor.x * Screen.width + pixelInset.x, anchor.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height).Contains(point);
		}
	}

	public sealed class GUIText : Behaviour {
		public Vector2 pixelOffset;
		public int fontSize;
	}

	public class Texture : Object {
	}

	/// <summary>A blank placeholder: the game's art is not here.</summary>
	public sealed class Texture2D : Texture {
	}

	/// <summary>Editor drawing: nothing is drawn.</summary>
	public static class Gizmos {
		public static Color color;

		public static void DrawRay(Vector3 from, Vector3 direction) {
		}
	}
}
