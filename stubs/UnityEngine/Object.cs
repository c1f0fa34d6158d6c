// Stands in for Unity (no registry serves the engine): game objects, components, their copies and messages, as the scripts call them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		// copies a whole hierarchy: public fields copied (arrays too), references into it re-pointed, then Awake
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			GameObject g = fCopy((GameObject)original, null, map);
			g.name += "(Clone)";
			g.transform.localPosition = position;
			g.transform.lr = rotation;
			foreach (var p in map)
				if (p.Key is Component k && !(k is Transform))
					foreach (FieldInfo f in k.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
						f.SetValue(p.Value, fMap(f.GetValue(k), map));
			Engine.fAwake(g.fTree());
			return g;
		}

		static GameObject fCopy(GameObject s, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject(s.name) { tag = s.tag, layer = s.layer, active = s.active };
			map[s] = g;
			map[s.transform] = g.transform;
			g.transform.fParent(parent);
			g.transform.localPosition = s.transform.localPosition;
			g.transform.lr = s.transform.lr;
			foreach (Component k in s.comps)
				if (!(k is Transform)) map[k] = g.fAdd((Component)Activator.CreateInstance(k.GetType()));
			foreach (Transform t in s.transform.ch) fCopy(t.gameObject, g.transform, map);
			return g;
		}

		static object fMap(object v, Dictionary<Object, Object> map)
		{
			if (v is Array a)
			{
				a = (Array)a.Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(fMap(a.GetValue(i), map), i);
				return a;
			}
			return v is Object o && map.TryGetValue(o, out Object c) ? c : v;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal bool active = true, scene = true;
		internal List<Component> comps = new List<Component>();
		public Transform transform { get; }

		public GameObject(string n)
		{
			name = n;
			transform = AddComponent<Transform>();
			Engine.objs.Add(this);
		}

		public static GameObject Find(string n) => Engine.objs.FirstOrDefault(g => g.name == n && g.fActive);

		public void SetActive(bool a)
		{
			active = a;
			if (a && scene) Engine.fAwake(fTree());
		}

		// as the editor's serializer leaves them: public arrays empty and GUIStyles made, never null
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (f.GetValue(c) == null && (f.FieldType.IsSZArray || f.FieldType == typeof(GUIStyle)))
					f.SetValue(c, f.FieldType.IsSZArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : new GUIStyle());
			return (T)fAdd(c);
		}

		internal Component fAdd(Component c)
		{
			c.gameObject = this;
			comps.Add(c);
			return c;
		}

		public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();

		public void SendMessage(string m, object a = null)
		{
			foreach (MonoBehaviour b in comps.OfType<MonoBehaviour>().ToArray()) Engine.fCall(b, m, a);
		}

		public void BroadcastMessage(string m, object a = null)
		{
			foreach (GameObject g in fTree().ToArray()) if (g == this || g.fActive) g.SendMessage(m, a);
		}

		internal bool fActive => active && (transform.parent == null || transform.parent.gameObject.fActive);
		internal IEnumerable<GameObject> fTree() => new[] { this }.Concat(transform.ch.SelectMany(t => t.gameObject.fTree()));
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		/// <summary>
		/// Read-only here; Unity's Component.tag can also be set.
		/// </summary>
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponentsInChildren<T>() => gameObject.fTree().Where(g => g.fActive).SelectMany(g => g.comps.OfType<T>()).ToArray();
		public void SendMessage(string m, object a = null) => gameObject.SendMessage(m, a);
		public void BroadcastMessage(string m, object a = null) => gameObject.BroadcastMessage(m, a);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public void Invoke(string m, float t) => InvokeRepeating(m, t, -1);
		public void InvokeRepeating(string m, float t, float r) => Engine.inv.Add(new Engine.Call { b = this, m = m, t = Time.now + t, r = r });
		public void CancelInvoke(string m) => Engine.inv.RemoveAll(c => c.b == this && c.m == m);
		public bool IsInvoking(string m) => Engine.inv.Exists(c => c.b == this && c.m == m);
	}

	public class Transform : Component
	{
		internal Transform p;
		internal List<Transform> ch = new List<Transform>();
		internal Quaternion lr = Quaternion.identity;
		public Vector3 localPosition;
		public Transform parent => p;

		public Vector3 position
		{
			get => p == null ? localPosition : p.position + p.rotation * localPosition;
			set => localPosition = p == null ? value : p.rotation.fInv() * (value - p.position);
		}

		public Quaternion rotation
		{
			get => p == null ? lr : p.rotation * lr;
			set => lr = p == null ? value : p.rotation.fInv() * value;
		}

		/// <summary>
		/// Setter only, whereas Unity's eulerAngles and localEulerAngles can also be read.
		/// </summary>
		public Vector3 eulerAngles { set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { set => lr = Quaternion.Euler(value); }
		public Vector3 forward => rotation * new Vector3(0, 0, 1);

		public void SetParent(Transform t)
		{
			Vector3 v = position;
			Quaternion q = rotation;
			fParent(t);
			position = v;
			rotation = q;
		}

		internal void fParent(Transform t)
		{
			p?.ch.Remove(this);
			p = t;
			t?.ch.Add(this);
		}

		public void Translate(float x, float y, float z) => position = position + rotation * new Vector3(x, y, z);
		public void Rotate(float x, float y, float z) => lr = lr * Quaternion.Euler(x, y, z);
		public void LookAt(Transform t) => LookAt(t.position);
		public void LookAt(Vector3 v) => rotation = Quaternion.LookRotation(v - position);
	}
}
