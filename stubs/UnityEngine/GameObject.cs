// Stand-in for the Unity engine (UnityEngine): GameObject (components, activity, search), own code written from the game's calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal Transform m_transform;
		internal bool m_activeSelf = true;
		internal bool m_asset;
		internal bool m_dontDestroy;

		public int layer;
		/// <summary>
		/// A plain field that stores any string, while Unity rejects a tag that is not defined in
		/// the project's tag list.
		/// </summary>
		public string tag = "Untagged";

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			m_transform = new Transform();
			m_transform.m_gameObject = this;
			m_components.Add(m_transform);
			Player.RegisterObject(this);
		}

		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type t in components) AddComponent(t);
		}

		public GameObject gameObject { get { return this; } }

		public Transform transform { get { return m_transform; } }

		// ---- activity ----

		public bool activeSelf { get { return m_activeSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				if (m_destroyed) return false;
				Transform t = m_transform;
				while (true)
				{
					if (!t.m_gameObject.m_activeSelf) return false;
					if (t.m_parent == null) return !t.m_gameObject.m_asset;
					t = t.m_parent;
				}
			}
		}

		internal bool isAsset
		{
			get
			{
				Transform t = m_transform;
				while (t.m_parent != null) t = t.m_parent;
				return t.m_gameObject.m_asset;
			}
		}

		public void SetActive(bool value)
		{
			if (m_activeSelf == value) return;
			m_activeSelf = value;
			Player.RefreshTree(this);
		}

		// Old form: sets the own active flag of this object and of every object below it.
		public void SetActiveRecursively(bool state)
		{
			SetFlagRecursively(m_transform, state);
			Player.RefreshTree(this);
		}

		static void SetFlagRecursively(Transform t, bool state)
		{
			t.m_gameObject.m_activeSelf = state;
			foreach (Transform c in t.m_children.ToArray()) SetFlagRecursively(c, state);
		}

		public static GameObject Find(string name)
		{
			// Compares the whole name only: a name containing '/' is not walked as a hierarchy
			// path as Unity's Find does, so such a search matches only an object literally named
			// that way.
			foreach (GameObject go in Player.SceneObjects())
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		// ---- components ----

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
				throw new ArgumentException("AddComponent: " + componentType + " is not a component type");
			if (componentType == typeof(Transform)) return m_transform;
			foreach (object a in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				RequireComponent rc = (RequireComponent)a;
				foreach (Type req in new Type[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
					if (req != null && GetComponent(req) == null) AddComponent(req);
			}
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.m_gameObject = this;
			m_components.Add(c);
			Player.RefreshComponent(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in m_components)
				if (!c.m_destroyed && c is T) return (T)(object)c;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_components)
				if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in m_components)
				if (!c.m_destroyed && c.GetType().Name == type) return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in m_components)
				if (!c.m_destroyed && c is T) list.Add((T)(object)c);
			return list.ToArray();
		}

		public Component[] GetComponents(Type type)
		{
			List<Component> list = new List<Component>();
			foreach (Component c in m_components)
				if (!c.m_destroyed && type.IsInstanceOfType(c)) list.Add(c);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentInChildren<T>(false);
		}

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			Collect(m_transform, includeInactive, list, true);
			return list.Count > 0 ? list[0] : default(T);
		}

		public Component GetComponentInChildren(Type type)
		{
			foreach (Component c in GetComponentsInChildren<Component>(false))
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			Collect(m_transform, includeInactive, list, false);
			return list.ToArray();
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = m_transform; t != null; t = t.m_parent)
			{
				if (!t.m_gameObject.activeInHierarchy) continue;
				T c = t.m_gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		// Depth first, this object first; without includeInactive only objects active in the hierarchy count.
		static bool Collect<T>(Transform t, bool includeInactive, List<T> list, bool firstOnly)
		{
			GameObject go = t.m_gameObject;
			if (go.m_destroyed) return false;
			if (includeInactive || go.activeInHierarchy)
			{
				foreach (Component c in go.m_components)
				{
					if (!c.m_destroyed && c is T)
					{
						list.Add((T)(object)c);
						if (firstOnly) return true;
					}
				}
			}
			foreach (Transform child in t.m_children.ToArray())
				if (Collect(child, includeInactive, list, firstOnly) && firstOnly) return true;
			return false;
		}

		// ---- old shortcut properties ----

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
	}
}
