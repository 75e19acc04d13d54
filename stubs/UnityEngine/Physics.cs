// Stand-in for the Unity engine (UnityEngine): Physics (raycasts, triggers), colliders, Rigidbody, Bounds, RaycastHit, own code written from the game's calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Bounds
	{
		Vector3 m_Center;
		Vector3 m_Extents;

		public Bounds(Vector3 center, Vector3 size)
		{
			m_Center = center;
			m_Extents = size * 0.5f;
		}

		public Vector3 center { get { return m_Center; } set { m_Center = value; } }
		public Vector3 size { get { return m_Extents * 2f; } set { m_Extents = value * 0.5f; } }
		public Vector3 min { get { return m_Center - m_Extents; } set { SetMinMax(value, max); } }
		public Vector3 max { get { return m_Center + m_Extents; } set { SetMinMax(min, value); } }

		public void SetMinMax(Vector3 min, Vector3 max)
		{
			m_Extents = (max - min) * 0.5f;
			m_Center = min + m_Extents;
		}

		public void Encapsulate(Vector3 point)
		{
			SetMinMax(Vector3.Min(min, point), Vector3.Max(max, point));
		}

		public void Encapsulate(Bounds bounds)
		{
			Encapsulate(bounds.min);
			Encapsulate(bounds.max);
		}

		public bool Contains(Vector3 point)
		{
			Vector3 a = min, b = max;
			return point.x >= a.x && point.x <= b.x && point.y >= a.y && point.y <= b.y && point.z >= a.z && point.z <= b.z;
		}

		public bool Intersects(Bounds bounds)
		{
			Vector3 a = min, b = max, c = bounds.min, d = bounds.max;
			return a.x <= d.x && b.x >= c.x && a.y <= d.y && b.y >= c.y && a.z <= d.z && b.z >= c.z;
		}

		public override string ToString()
		{
			return "Center: " + m_Center + ", Extents: " + m_Extents;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Collider collider { get; internal set; }
		/// <summary>
		/// This is always the collider's own transform. Unity returns the transform of the attached
		/// Rigidbody when there is one, and that Rigidbody can sit on a parent of the collider's
		/// object.
		/// </summary>
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
	}

	public class Collider : Component
	{
		bool m_enabled = true;

		public bool enabled { get { return m_enabled; } set { m_enabled = value; } }

		public bool isTrigger { get; set; }

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.m_parent)
				{
					Rigidbody rb = t.m_gameObject.GetComponent<Rigidbody>();
					if (rb != null) return rb;
				}
				return null;
			}
		}

		// World-space axis-aligned box around the collider.
		public Bounds bounds
		{
			// The box is computed even when the collider is disabled or its object is inactive.
			// Unity returns an empty box in both of those cases.
			get
			{
				Vector3 c, s;
				if (!LocalBox(out c, out s)) return new Bounds(transform.position, Vector3.zero);
				Matrix4x4 m = transform.localToWorldMatrix;
				Vector3 h = s * 0.5f;
				Bounds b = new Bounds(m.MultiplyPoint3x4(c), Vector3.zero);
				for (int i = 0; i < 8; i++)
				{
					Vector3 corner = new Vector3(c.x + ((i & 1) == 0 ? -h.x : h.x), c.y + ((i & 2) == 0 ? -h.y : h.y), c.z + ((i & 4) == 0 ? -h.z : h.z));
					b.Encapsulate(m.MultiplyPoint3x4(corner));
				}
				return b;
			}
		}

		// The collider's oriented box in local space (box and mesh colliders).
		internal virtual bool LocalBox(out Vector3 center, out Vector3 size)
		{
			center = Vector3.zero;
			size = Vector3.zero;
			return false;
		}

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			return RaycastInternal(ray, maxDistance, out hitInfo);
		}

		internal virtual bool RaycastInternal(Ray ray, float maxDistance, out RaycastHit hit)
		{
			hit = new RaycastHit();
			Vector3 c, s;
			if (!LocalBox(out c, out s)) return false;
			Vector3 ls = transform.lossyScale;
			if (Math.Abs(ls.x) < 1e-9f || Math.Abs(ls.y) < 1e-9f || Math.Abs(ls.z) < 1e-9f) return false;
			Matrix4x4 inv = transform.worldToLocalMatrix;
			Vector3 o = inv.MultiplyPoint3x4(ray.origin);
			Vector3 d = inv.MultiplyVector(ray.direction);
			Vector3 h = new Vector3(Math.Abs(s.x) * 0.5f, Math.Abs(s.y) * 0.5f, Math.Abs(s.z) * 0.5f);
			double tmin = double.NegativeInfinity, tmax = double.PositiveInfinity;
			int axis = -1;
			float sign = 0f;
			for (int i = 0; i < 3; i++)
			{
				double oi = o[i], di = d[i], lo = c[i] - h[i], hi = c[i] + h[i];
				if (Math.Abs(di) < 1e-12)
				{
					if (oi < lo || oi > hi) return false;
					continue;
				}
				double t1 = (lo - oi) / di, t2 = (hi - oi) / di;
				float sg = -1f;
				if (t1 > t2) { double tt = t1; t1 = t2; t2 = tt; sg = 1f; }
				if (t1 > tmin) { tmin = t1; axis = i; sign = sg; }
				if (t2 < tmax) tmax = t2;
				if (tmin > tmax) return false;
			}
			// a ray starting inside the collider does not hit it
			if (axis < 0 || tmin < 0 || tmin > maxDistance) return false;
			Vector3 nl = Vector3.zero;
			nl[axis] = sign;
			Vector3 nw = new Vector3(
				inv[0, 0] * nl.x + inv[1, 0] * nl.y + inv[2, 0] * nl.z,
				inv[0, 1] * nl.x + inv[1, 1] * nl.y + inv[2, 1] * nl.z,
				inv[0, 2] * nl.x + inv[1, 2] * nl.y + inv[2, 2] * nl.z);
			hit.distance = (float)tmin;
			hit.point = ray.origin + ray.direction * (float)tmin;
			hit.normal = nw.normalized;
			hit.collider = this;
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = new Vector3(1f, 1f, 1f);

		internal override bool LocalBox(out Vector3 c, out Vector3 s)
		{
			c = center;
			s = size;
			return true;
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;

		float WorldRadius()
		{
			Vector3 s = transform.lossyScale;
			return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
		}

		/// <summary>
		/// The sphere stands in as its enclosing cube for bounds and for trigger overlap. A rotated
		/// sphere's bounds therefore grow beyond its radius: a 45° turn about one axis gives
		/// extents of r·√2 on the other two axes, not r. Corner regions outside the sphere also
		/// count as touching. Unity uses the sphere itself for both.
		/// </summary>
		internal override bool LocalBox(out Vector3 c, out Vector3 s)
		{
			c = center;
			s = new Vector3(radius * 2f, radius * 2f, radius * 2f);
			return true;
		}

		internal override bool RaycastInternal(Ray ray, float maxDistance, out RaycastHit hit)
		{
			hit = new RaycastHit();
			Vector3 c = transform.TransformPoint(center);
			float r = WorldRadius();
			if (r <= 0f) return false;
			Vector3 oc = ray.origin - c;
			float b = Vector3.Dot(oc, ray.direction);
			float cc = Vector3.Dot(oc, oc) - r * r;
			if (cc <= 0f) return false;
			float disc = b * b - cc;
			if (disc < 0f) return false;
			float t = -b - (float)Math.Sqrt(disc);
			if (t < 0f || t > maxDistance) return false;
			hit.distance = t;
			hit.point = ray.origin + ray.direction * t;
			hit.normal = (hit.point - c).normalized;
			hit.collider = this;
			return true;
		}
	}

	// A mesh collider counts as its mesh's bounds: by default the unit cube of the object (scaled by its transform).
	public class MeshCollider : Collider
	{
		public Bounds meshBounds = new Bounds(new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f));

		internal override bool LocalBox(out Vector3 c, out Vector3 s)
		{
			c = meshBounds.center;
			s = meshBounds.size;
			return true;
		}
	}

	public class Rigidbody : Component
	{
		Vector3 m_force;
		bool m_sleeping;

		public Vector3 velocity { get; set; }
		public float mass { get; set; } = 1f;
		public float drag { get; set; }
		public bool useGravity { get; set; } = true;
		public bool isKinematic { get; set; }

		public Vector3 position
		{
			get { return transform.position; }
			set { transform.position = value; }
		}

		public void AddForce(Vector3 force)
		{
			m_force += force;
			m_sleeping = false;
		}

		public void AddForce(float x, float y, float z)
		{
			AddForce(new Vector3(x, y, z));
		}

		/// <summary>
		/// No code in this class ever sets m_sleeping to true, so bodies never fall asleep and this
		/// always returns false. Unity puts slow bodies to sleep once they fall below their sleep
		/// threshold.
		/// </summary>
		public bool IsSleeping()
		{
			return m_sleeping;
		}

		public void WakeUp()
		{
			m_sleeping = false;
		}

		// One fixed step: forces and gravity change the velocity, the velocity moves the body (no collisions).
		internal void Integrate(float dt)
		{
			if (isKinematic || m_sleeping)
			{
				m_force = Vector3.zero;
				return;
			}
			Vector3 acc = m_force * (mass > 0f ? 1f / mass : 0f);
			if (useGravity) acc += Physics.gravity;
			Vector3 v = velocity + acc * dt;
			float damp = 1f - drag * dt;
			if (damp < 0f) damp = 0f;
			v = v * damp;
			velocity = v;
			m_force = Vector3.zero;
			transform.position = transform.position + v * dt;
		}
	}

	public sealed class Physics
	{
		public const int IgnoreRaycastLayer = 4;
		public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;

		public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

		// ---- Raycast ----

		public static bool Raycast(Vector3 origin, Vector3 direction)
		{
			RaycastHit h;
			return Cast(new Ray(origin, direction), float.PositiveInfinity, DefaultRaycastLayers, out h);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
		{
			RaycastHit h;
			return Cast(new Ray(origin, direction), maxDistance, DefaultRaycastLayers, out h);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
		{
			RaycastHit h;
			return Cast(new Ray(origin, direction), maxDistance, layerMask, out h);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			return Cast(new Ray(origin, direction), float.PositiveInfinity, DefaultRaycastLayers, out hitInfo);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			return Cast(new Ray(origin, direction), maxDistance, DefaultRaycastLayers, out hitInfo);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			return Cast(new Ray(origin, direction), maxDistance, layerMask, out hitInfo);
		}

		public static bool Raycast(Ray ray)
		{
			RaycastHit h;
			return Cast(ray, float.PositiveInfinity, DefaultRaycastLayers, out h);
		}

		public static bool Raycast(Ray ray, float maxDistance)
		{
			RaycastHit h;
			return Cast(ray, maxDistance, DefaultRaycastLayers, out h);
		}

		public static bool Raycast(Ray ray, float maxDistance, int layerMask)
		{
			RaycastHit h;
			return Cast(ray, maxDistance, layerMask, out h);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Cast(ray, float.PositiveInfinity, DefaultRaycastLayers, out hitInfo);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			return Cast(ray, maxDistance, DefaultRaycastLayers, out hitInfo);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			return Cast(ray, maxDistance, layerMask, out hitInfo);
		}

		public static RaycastHit[] RaycastAll(Ray ray)
		{
			return All(ray, float.PositiveInfinity, DefaultRaycastLayers);
		}

		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance)
		{
			return All(ray, maxDistance, DefaultRaycastLayers);
		}

		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask)
		{
			return All(ray, maxDistance, layerMask);
		}

		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
		{
			return All(new Ray(origin, direction), maxDistance, layerMask);
		}

		static bool Cast(Ray ray, float maxDistance, int layerMask, out RaycastHit hitInfo)
		{
			RaycastHit[] hits = All(ray, maxDistance, layerMask);
			hitInfo = hits.Length > 0 ? hits[0] : new RaycastHit();
			return hits.Length > 0;
		}

		// Every enabled collider of an active object whose layer is in the mask, nearest first.
		static RaycastHit[] All(Ray ray, float maxDistance, int layerMask)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			if (ray.direction.sqrMagnitude < 1e-12f) return hits.ToArray();
			foreach (GameObject go in Player.SceneObjects())
			{
				if (!go.activeInHierarchy) continue;
				if (go.layer < 0 || go.layer > 31 || (layerMask & (1 << go.layer)) == 0) continue;
				foreach (Component c in go.m_components)
				{
					Collider col = c as Collider;
					if (col == null || col.m_destroyed || !col.enabled) continue;
					RaycastHit h;
					if (col.RaycastInternal(ray, maxDistance, out h)) hits.Add(h);
				}
			}
			// Unity's RaycastAll makes no promise about the order of its hits, so code that relies
			// on this nearest-first order for RaycastAll can behave differently in the engine.
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits.ToArray();
		}

		// ---- per-frame work for Player ----

		internal static void Integrate(float dt)
		{
			foreach (GameObject go in Player.SceneObjects())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.m_components.ToArray())
				{
					Rigidbody rb = c as Rigidbody;
					if (rb != null && !rb.m_destroyed) rb.Integrate(dt);
				}
			}
		}

		// OnTriggerStay to both sides for every enabled trigger overlapping another collider (one side needs a Rigidbody).
		internal static void RunTriggers()
		{
			List<Collider> cols = new List<Collider>();
			foreach (GameObject go in Player.SceneObjects())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.m_components)
				{
					Collider col = c as Collider;
					if (col != null && !col.m_destroyed && col.enabled) cols.Add(col);
				}
			}
			bool anyTrigger = false;
			foreach (Collider c in cols) if (c.isTrigger) { anyTrigger = true; break; }
			if (!anyTrigger) return;
			int n = cols.Count;
			Bounds[] bounds = new Bounds[n];
			Rigidbody[] bodies = new Rigidbody[n];
			for (int i = 0; i < n; i++)
			{
				bounds[i] = cols[i].bounds;
				bodies[i] = cols[i].attachedRigidbody;
			}
			List<KeyValuePair<int, int>> pairs = new List<KeyValuePair<int, int>>();
			for (int i = 0; i < n; i++)
			{
				for (int j = i + 1; j < n; j++)
				{
					if (!cols[i].isTrigger && !cols[j].isTrigger) continue;
					if (cols[i].gameObject == cols[j].gameObject) continue;
					if (bodies[i] == null && bodies[j] == null) continue;
					if (bodies[i] != null && bodies[i] == bodies[j]) continue;
					if (!bounds[i].Intersects(bounds[j]) || !Overlap(cols[i], cols[j])) continue;
					pairs.Add(new KeyValuePair<int, int>(i, j));
				}
			}
			foreach (KeyValuePair<int, int> p in pairs)
			{
				Collider a = cols[p.Key], b = cols[p.Value];
				if (!Alive(a) || !Alive(b)) continue;
				Deliver(a, b, bodies[p.Key]);
				if (!Alive(a) || !Alive(b)) continue;
				Deliver(b, a, bodies[p.Value]);
			}
		}

		// Oriented boxes (a sphere as its box) overlap unless one of their separating axes parts them.
		static bool Overlap(Collider a, Collider b)
		{
			Vector3 ca, sa, cb, sb;
			if (!a.LocalBox(out ca, out sa) || !b.LocalBox(out cb, out sb)) return true;
			Vector3[] ea = HalfEdges(a.transform.localToWorldMatrix, sa), eb = HalfEdges(b.transform.localToWorldMatrix, sb);
			Vector3 d = b.transform.localToWorldMatrix.MultiplyPoint3x4(cb) - a.transform.localToWorldMatrix.MultiplyPoint3x4(ca);
			List<Vector3> axes = new List<Vector3>();
			for (int i = 0; i < 3; i++)
			{
				axes.Add(Vector3.Cross(ea[(i + 1) % 3], ea[(i + 2) % 3]));
				axes.Add(Vector3.Cross(eb[(i + 1) % 3], eb[(i + 2) % 3]));
				for (int j = 0; j < 3; j++) axes.Add(Vector3.Cross(ea[i], eb[j]));
			}
			foreach (Vector3 l in axes)
			{
				if (l.sqrMagnitude < 1e-30f) continue;
				float r = 0f;
				for (int i = 0; i < 3; i++) r += Math.Abs(Vector3.Dot(ea[i], l)) + Math.Abs(Vector3.Dot(eb[i], l));
				if (Math.Abs(Vector3.Dot(d, l)) > r) return false;
			}
			return true;
		}

		static Vector3[] HalfEdges(Matrix4x4 m, Vector3 s)
		{
			return new Vector3[] { m.MultiplyVector(new Vector3(s.x * 0.5f, 0f, 0f)), m.MultiplyVector(new Vector3(0f, s.y * 0.5f, 0f)), m.MultiplyVector(new Vector3(0f, 0f, s.z * 0.5f)) };
		}

		static bool Alive(Collider c)
		{
			return !c.m_destroyed && c.enabled && c.gameObject.activeInHierarchy;
		}

		static void Deliver(Collider self, Collider other, Rigidbody body)
		{
			Player.SendTrigger(self.gameObject, other);
			if (body != null && !body.m_destroyed && body.gameObject != self.gameObject && body.gameObject.activeInHierarchy)
				Player.SendTrigger(body.gameObject, other);
		}
	}
}
