// Stands in for Unity: axis-aligned box colliders, the ray and sphere queries on them, triggers, and a 60° perspective camera.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Behaviour
	{
		public bool isTrigger;
		internal HashSet<Collider> inside = new HashSet<Collider>();
	}

	/// <summary>
	/// Axis-aligned and unscaled, unlike Unity, which applies the transform's rotation and scale to
	/// the box.
	/// </summary>
	public class BoxCollider : Collider
	{
		public Vector3 center, size = new Vector3(1, 1, 1);
		internal bool fLive => enabled && gameObject.fActive && gameObject.scene;
		Vector3 fLo => transform.position + center - Vector3.fMul(size, 0.5f);
		Vector3 fHi => transform.position + center + Vector3.fMul(size, 0.5f);

		// distance along the ray to the box, or -1
		internal float fRay(Ray r)
		{
			Vector3 a = fLo, b = fHi;
			float t0 = 0, t1 = float.MaxValue;
			for (int k = 0; k < 3; k++)
			{
				float o = r.origin[k], d = r.direction[k];
				if (Math.Abs(d) < 1e-9f) { if (o < a[k] || o > b[k]) return -1; continue; }
				float u = (a[k] - o) / d, v = (b[k] - o) / d;
				t0 = Math.Max(t0, Math.Min(u, v));
				t1 = Math.Min(t1, Math.Max(u, v));
				if (t0 > t1) return -1;
			}
			return t0;
		}

		internal float fDist(Vector3 p)
		{
			Vector3 a = fLo, b = fHi;
			return Vector3.Distance(p, new Vector3(Math.Clamp(p.x, a.x, b.x), Math.Clamp(p.y, a.y, b.y), Math.Clamp(p.z, a.z, b.z)));
		}

		internal bool fHits(BoxCollider c)
		{
			Vector3 a = fLo, b = fHi, ca = c.fLo, cb = c.fHi;
			for (int k = 0; k < 3; k++) if (a[k] > cb[k] || ca[k] > b[k]) return false;
			return true;
		}
	}

	public static class Physics
	{
		internal static IEnumerable<BoxCollider> fAll(int m) =>
			Engine.objs.SelectMany(g => g.comps.OfType<BoxCollider>()).Where(c => c.fLive && (m >> c.gameObject.layer & 1) == 1);

		/// <summary>
		/// Mask -1 keeps Ignore Raycast, which Unity's default leaves out; a ray starting inside a
		/// box hits it at 0, where Unity misses it.
		/// </summary>
		public static bool Raycast(Ray r, out RaycastHit hit, float d, int layerMask = -1)
		{
			hit = new RaycastHit();
			foreach (BoxCollider c in fAll(layerMask))
			{
				float t = c.fRay(r);
				if (t < 0 || t > d) continue;
				d = t;
				hit = new RaycastHit { collider = c, transform = c.transform, point = r.origin + Vector3.fMul(r.direction, t) };
			}
			return hit.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 p, float r, int layerMask) => fAll(layerMask).Where(c => c.fDist(p) <= r).ToArray<Collider>();

		// a trigger that starts to overlap another collider gets OnTriggerEnter
		internal static void fTriggers()
		{
			BoxCollider[] all = fAll(-1).ToArray();
			foreach (BoxCollider c in Engine.objs.SelectMany(g => g.comps.OfType<BoxCollider>()).Where(c => c.isTrigger).ToArray())
			{
				var now = c.fLive ? all.Where(o => !o.isTrigger && o.gameObject != c.gameObject && c.fHits(o)).ToHashSet<Collider>() : new HashSet<Collider>();
				foreach (Collider o in now) if (!c.inside.Contains(o) && c.fLive) c.SendMessage("OnTriggerEnter", o);
				c.inside = now;
			}
		}
	}

	public class Camera : Behaviour
	{
		static float f => Screen.height / 2f / (float)Math.Tan(Math.PI / 6);

		public Vector3 WorldToScreenPoint(Vector3 v)
		{
			Vector3 l = transform.rotation.fInv() * (v - transform.position);
			return new Vector3(Screen.width / 2f + l.x / l.z * f, Screen.height / 2f + l.y / l.z * f, l.z);
		}

		public Ray ScreenPointToRay(Vector3 s) => new Ray(transform.position, transform.rotation * new Vector3(s.x - Screen.width / 2f, s.y - Screen.height / 2f, f));
	}
}
