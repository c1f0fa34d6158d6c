// Stands in for Unity: the player loop on a fixed 0.02 s frame, scenes, time, input, PlayerPrefs and the application.
// The host registers its scene builders, plays a scene and feeds it input; the screen listing stands in for the renderer.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Call { public MonoBehaviour b; public string m; public float t, r; }

		public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static bool quit;
		public static int errors;
		internal static List<GameObject> objs = new List<GameObject>();
		internal static List<Call> inv = new List<Call>();
		internal static List<string> gui = new List<string>();
		internal static HashSet<string> keys = new HashSet<string>(), down = new HashSet<string>();
		internal static Vector3 mouse;
		internal static bool press, release;
		internal static float wheel;
		internal static Rect? hot;
		static Collider pressed;
		static string next;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void fPlay(string s)
		{
			Time.timeScale = 1;
			Time.now = 0;
			Random.r = new System.Random(1);
			quit = false;
			errors = 0;
			fLoad(s);
		}

		// keeps a built object and its children out of the scene, as a prefab
		public static GameObject fPrefab(GameObject g)
		{
			foreach (GameObject o in g.fTree()) { o.scene = false; objs.Remove(o); }
			return g;
		}

		static void fLoad(string s)
		{
			objs.Clear();
			inv.Clear();
			hot = null;
			Application.loadedLevelName = s;
			Scenes[s]();
			fAwake(objs);
		}

		internal static void fAwake(IEnumerable<GameObject> gs)
		{
			foreach (GameObject g in gs.ToArray())
				if (g.scene && g.fActive)
					foreach (MonoBehaviour b in g.comps.OfType<MonoBehaviour>().ToArray())
						if (!b.awoken) { b.awoken = true; fCall(b, "Awake"); }
		}

		// a method of that name, public or not, with no or one argument; a script's error is told and play goes on
		internal static void fCall(MonoBehaviour b, string m, object a = null)
		{
			Type t = b.GetType();
			if (!methods.TryGetValue((t, m), out MethodInfo f)) methods[(t, m)] = f = t.GetMethod(m, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (f == null) return;
			try { f.Invoke(b, f.GetParameters().Length == 0 ? null : new[] { a }); }
			catch (TargetInvocationException e) { errors++; Console.Error.WriteLine(t.Name + "." + m + ": " + string.Join(" ", e.InnerException.ToString().Split('\n').Take(2))); }
		}

		static Camera fCam() => objs.Where(g => g.fActive).SelectMany(g => g.comps.OfType<Camera>()).FirstOrDefault(k => k.enabled);
		static bool fLive(MonoBehaviour b) => b.enabled && b.gameObject.fActive && b.gameObject.scene;

		static void fFrame()
		{
			if (quit) return;
			Camera c = press ? fCam() : null;
			if (press) pressed = c != null && Physics.Raycast(c.ScreenPointToRay(mouse), out RaycastHit h, 1000) ? h.collider : null;
			MonoBehaviour[] all = objs.Where(g => g.fActive).SelectMany(g => g.comps.OfType<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour b in all) if (fLive(b) && !b.started) { b.started = true; fCall(b, "Start"); }
			if (Time.timeScale > 0)
			{
				fEach(all, "FixedUpdate");
				Physics.fTriggers();
			}
			if (release && pressed != null) { pressed.SendMessage("OnMouseUp"); pressed = null; }
			fEach(all, "Update");
			Time.now += Time.deltaTime;
			for (Call i; (i = inv.Where(k => k.t <= Time.now + 1e-4f).OrderBy(k => k.t).FirstOrDefault()) != null; )
			{
				if (i.r < 0) inv.Remove(i);
				else i.t += i.r;
				fCall(i.b, i.m);
			}
			gui.Clear();
			foreach (MonoBehaviour b in all)
				if (fLive(b) && b.started) { GUI.enabled = true; fCall(b, "OnGUI"); }
			if (release) hot = null;
			if (next != null) { string s = next; next = null; fLoad(s); }
		}

		static void fEach(MonoBehaviour[] all, string m)
		{
			foreach (MonoBehaviour b in all) if (fLive(b) && b.started) fCall(b, m);
		}

		public static void fWait(float s)
		{
			for (int i = (int)Math.Round(s / 0.02f); i > 0; i--) fFrame();
		}

		// a click is two frames, the press then the release, and a frame to show what it did; x and y from the top left
		public static void fClick(float x, float y)
		{
			mouse = new Vector3(x, Screen.height - y, 0);
			press = true;
			fFrame();
			press = false;
			release = true;
			fFrame();
			release = false;
			fFrame();
		}

		public static void fHold(string k, float s)
		{
			keys.Add(k);
			down.Add(k);
			fFrame();
			down.Clear();
			fWait(s - 0.02f);
			keys.Remove(k);
		}

		public static void fScroll(float d)
		{
			wheel = d;
			fFrame();
			wheel = 0;
		}

		// the last frame: each GUI call, then each active object with an enabled Renderer that the camera sees
		public static string fScreen()
		{
			var s = new List<string>(gui);
			Camera c = fCam();
			foreach (GameObject g in objs)
				if (c != null && g.fActive && g.comps.OfType<Renderer>().Any(r => r.enabled))
				{
					Vector3 p = c.WorldToScreenPoint(g.transform.position);
					if (p.z > 0 && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height) s.Add($"Object \"{g.name}\" {p.x:0} {Screen.height - p.y:0}");
				}
			return string.Join("\n", s);
		}

		internal static void fLoadLevel(string s) => next = s;
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime => 0.02f * timeScale;
		internal static float now;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public static class Input
	{
		public static Vector3 mousePosition => Engine.mouse;
		public static bool GetKeyDown(string k) => Engine.down.Contains(k);
		public static bool GetKey(string k) => Engine.keys.Contains(k);
		public static float GetAxis(string a) => a == "Mouse ScrollWheel" ? Engine.wheel : 0;
		public static bool GetMouseButtonDown(int b) => Engine.press;
		public static bool GetMouseButtonUp(int b) => Engine.release;
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, float> d = new Dictionary<string, float>();
		static string file;

		// the host names the file that the prefs are kept in
		public static void fFile(string f)
		{
			file = f;
			d = File.Exists(f) ? File.ReadAllLines(f).Select(l => l.Split('=')).ToDictionary(p => p[0], p => float.Parse(p[1], CultureInfo.InvariantCulture)) : new Dictionary<string, float>();
		}

		public static bool HasKey(string k) => d.ContainsKey(k);
		public static float GetFloat(string k) => d.TryGetValue(k, out float v) ? v : 0;
		public static int GetInt(string k) => (int)GetFloat(k);
		public static void SetFloat(string k, float v) => d[k] = v;
		public static void SetInt(string k, int v) => d[k] = v;
		public static void Save() => File.WriteAllLines(file, d.Select(p => p.Key + "=" + p.Value.ToString(CultureInfo.InvariantCulture)));
	}

	public static class Application
	{
		public static string loadedLevelName;

		// at the end of the frame
		public static void LoadLevel(string s) => Engine.fLoadLevel(s);

		public static void Quit()
		{
			foreach (MonoBehaviour b in Engine.objs.SelectMany(g => g.comps.OfType<MonoBehaviour>()).ToArray()) Engine.fCall(b, "OnApplicationQuit");
			Engine.quit = true;
		}
	}
}
