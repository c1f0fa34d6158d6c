// Stands in for Unity: the immediate-mode GUI, recorded call by call for the screen listing, and the parts that keep
// what the scripts set on them (renderers, text, particles, sound); nothing is drawn or played.
using System;
using System.Globalization;

namespace UnityEngine
{
	public static class GUI
	{
		public static GUISkin skin;
		public static int depth;
		public static bool enabled = true;

		// true in the release frame when the press was held by a button of the same rect
		public static bool Button(Rect r, GUIContent c, GUIStyle s = null)
		{
			fRec("Button", r, c);
			if (!enabled || !fIn(r)) return false;
			if (Engine.press && Engine.hot == null) Engine.hot = r;
			if (!Engine.release || Engine.hot != r) return false;
			Engine.hot = null;
			return true;
		}

		public static bool Button(Rect r, string t, GUIStyle s = null) => Button(r, new GUIContent(t), s);
		public static bool Button(Rect r, Texture t, GUIStyle s = null) => Button(r, new GUIContent(t), s);
		public static void Box(Rect r, GUIContent c, GUIStyle s = null) => fRec("Box", r, c);
		public static void Box(Rect r, string t, GUIStyle s = null) => fRec("Box", r, new GUIContent(t));
		public static void Label(Rect r, GUIContent c, GUIStyle s = null) => fRec("Label", r, c);
		public static void Label(Rect r, string t, GUIStyle s = null) => fRec("Label", r, new GUIContent(t));
		public static void DrawTexture(Rect r, Texture t, ScaleMode m) => fRec("Texture", r, new GUIContent(t));

		/// <summary>
		/// This stub sets the value only in a press frame, from where the press lands, and ignores
		/// dragging, unlike Unity, whose slider follows the drag.
		/// </summary>
		public static float VerticalSlider(Rect r, float v, float top, float bottom)
		{
			fRec("Slider", r, new GUIContent(v.ToString("0.00", CultureInfo.InvariantCulture)));
			return enabled && Engine.press && fIn(r) ? top + (bottom - top) * (Screen.height - Engine.mouse.y - r.y) / r.height : v;
		}

		static bool fIn(Rect r) => r.fHas(Engine.mouse.x, Screen.height - Engine.mouse.y);

		static void fRec(string k, Rect r, GUIContent c) =>
			Engine.gui.Add($"{k} {r} {(c?.image != null ? "[" + c.image.name + "] " : "")}{c?.text?.Replace("\n", "\\n")}{(enabled ? "" : " (greyed)")}");
	}

	public class GUIContent
	{
		public string text;
		public Texture image;
		public GUIContent(string t) { text = t; }
		public GUIContent(Texture i) { image = i; }
		public GUIContent(string t, Texture i) { text = t; image = i; }
	}

	public class GUISkin
	{
		public GUIStyle box = new GUIStyle(), label = new GUIStyle(), button = new GUIStyle();
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	// a blank placeholder with a name
	public class Texture : Object
	{
		public Texture(string n) { name = n; }
	}

	public enum ScaleMode { StretchToFill }

	public class Renderer : Behaviour
	{
		public Material material = new Material();
	}

	public class Material
	{
		public Color color;
	}

	public class LineRenderer : Renderer
	{
		/// <summary>
		/// The point is discarded in this stub, unlike Unity, which keeps it to draw the line.
		/// </summary>
		public void SetPosition(int i, Vector3 v) { }
	}

	public class TextMesh : Component
	{
		public string text;
		public Color color;
	}

	public class ParticleSystem : Component
	{
		public float startSpeed;
		/// <summary>
		/// Emit, Play and Stop do nothing here, unlike Unity, which makes and stops particles.
		/// </summary>
		public void Emit(int n) { }
		public void Play() { }
		public void Stop() { }
	}

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Nothing is played here, unlike Unity, which plays the clip.
		/// </summary>
		public void Play() { }
		public void Stop() { }
	}

	public class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	public class AddComponentMenu : Attribute { public AddComponentMenu(string s) { } }
	public class HeaderAttribute : Attribute { public HeaderAttribute(string s) { } }
	public class HideInInspector : Attribute { }
}
