// Stand-in for the Unity engine (UnityEngine): Object (names, destroyed-is-null, Instantiate, Destroy), own code written from the game's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int s_nextId = 1;

		string m_name = "";
		internal bool m_destroyed;
		int m_id = s_nextId++;

		public virtual string name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		// A destroyed object compares equal to null and tests false, like the engine's objects.
		internal static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.m_destroyed;
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a);
			bool bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			if (other == null) return IsNull(this);
			Object o = other as Object;
			if (ReferenceEquals(o, null)) return false;
			return this == o;
		}

		public override int GetHashCode()
		{
			return m_id;
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		// ---- creation and destruction ----

		public static Object Instantiate(Object original)
		{
			return Cloner.Clone(original, false, Vector3.zero, Quaternion.identity);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Cloner.Clone(original, true, position, rotation);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Cloner.Clone(original, false, Vector3.zero, Quaternion.identity);
		}

		public static void Destroy(Object obj)
		{
			Player.QueueDestroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			Player.QueueDestroy(obj, t);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			// A child object, or a component on one, marks its root here, so the whole tree is
			// kept. Unity honours only root objects, or components on root objects; for anything
			// else it logs a warning and keeps nothing.
			GameObject go = target as GameObject;
			Component c = target as Component;
			if (c != null) go = c.gameObject;
			// kept across level loads with its whole hierarchy (the root is what survives)
			if (go != null) go.transform.root.gameObject.m_dontDestroy = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Player.SceneObjects())
			{
				if (!go.activeInHierarchy) continue;
				if (type == typeof(GameObject)) return go;
				Component c = go.GetComponent(type);
				if (c != null) return c;
			}
			return null;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Player.SceneObjects())
			{
				if (!go.activeInHierarchy) continue;
				if (type == typeof(GameObject)) { found.Add(go); continue; }
				foreach (Component c in go.m_components)
					if (!c.m_destroyed && type.IsInstanceOfType(c)) found.Add(c);
			}
			return found.ToArray();
		}

		// Lets engine classes copy their own inner state when cloned (the generic field copy covers the rest).
		internal virtual void OnCloned(Object source, Dictionary<object, object> map)
		{
		}

		internal Object ShallowCopy()
		{
			Object copy = (Object)MemberwiseClone();
			copy.m_id = s_nextId++;
			return copy;
		}
	}

	// Instantiate: copies a GameObject tree with its components; references into the copied tree are
	// re-pointed to the copies, references outside it stay.
	internal static class Cloner
	{
		static readonly MethodInfo s_memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
		static readonly Dictionary<Type, FieldInfo[]> s_fields = new Dictionary<Type, FieldInfo[]>();

		public static Object Clone(Object original, bool placed, Vector3 position, Quaternion rotation)
		{
			if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject;
			Component srcComp = original as Component;
			if (srcComp != null) srcGo = srcComp.gameObject;
			if (srcGo == null)
			{
				Object copy = original.ShallowCopy();
				copy.m_destroyed = false;
				copy.name = original.name + "(Clone)";
				Dictionary<object, object> m = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
				m[original] = copy;
				FixFields(copy, copy.GetType(), m);
				copy.OnCloned(original, m);
				return copy;
			}

			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<KeyValuePair<Component, Component>> newComps = new List<KeyValuePair<Component, Component>>();
			Player.BeginBuild();
			GameObject root;
			try
			{
				Vector3 pos = placed ? position : srcGo.transform.position;
				Quaternion rot = placed ? rotation : srcGo.transform.rotation;
				root = CopyTree(srcGo, map, newComps);
				root.name = srcGo.name + "(Clone)";
				root.transform.m_localPosition = pos;
				root.transform.m_localRotation = rot;
				foreach (KeyValuePair<Component, Component> pair in newComps)
				{
					FixFields(pair.Value, pair.Value.GetType(), map);
					pair.Value.OnCloned(pair.Key, map);
				}
			}
			finally
			{
				Player.EndBuild();
			}
			Player.RefreshTree(root);
			if (srcComp != null) return (Object)map[srcComp];
			return root;
		}

		static GameObject CopyTree(GameObject src, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> newComps)
		{
			GameObject go = new GameObject(src.name);
			map[src] = go;
			go.layer = src.layer;
			go.tag = src.tag;
			go.m_activeSelf = src.m_activeSelf;
			Transform st = src.transform;
			Transform t = go.transform;
			map[st] = t;
			t.m_localPosition = st.m_localPosition;
			t.m_localRotation = st.m_localRotation;
			t.m_localScale = st.m_localScale;
			foreach (Component c in src.m_components.ToArray())
			{
				if (c is Transform || c.m_destroyed) continue;
				// MemberwiseClone carries over every field of the source, including private fields
				// without SerializeField and NonSerialized ones. Unity copies only serialized
				// fields, so in Unity those other fields start as the new instance's constructor
				// and field initializers leave them.
				Component copy = (Component)c.ShallowCopy();
				copy.m_gameObject = go;
				copy.ResetEngineState();
				go.m_components.Add(copy);
				map[c] = copy;
				newComps.Add(new KeyValuePair<Component, Component>(c, copy));
			}
			foreach (Transform child in st.m_children.ToArray())
			{
				if (child.gameObject.m_destroyed) continue;
				GameObject cc = CopyTree(child.gameObject, map, newComps);
				cc.transform.m_parent = t;
				t.m_children.Add(cc.transform);
			}
			return go;
		}

		static FieldInfo[] FieldsOf(Type type)
		{
			FieldInfo[] fs;
			if (s_fields.TryGetValue(type, out fs)) return fs;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type k = type; k != null && k != typeof(object); k = k.BaseType)
			{
				// The engine's own bookkeeping in these base classes is set up by the copy code itself.
				if (k == typeof(Object) || k == typeof(Component) || k == typeof(Behaviour) || k == typeof(MonoBehaviour) || k == typeof(Transform)) break;
				foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					list.Add(f);
			}
			fs = list.ToArray();
			s_fields[type] = fs;
			return fs;
		}

		static void FixFields(object target, Type type, Dictionary<object, object> map)
		{
			foreach (FieldInfo f in FieldsOf(type))
			{
				if (f.IsInitOnly && f.FieldType.IsValueType) continue;
				object v = f.GetValue(target);
				object nv = CopyValue(v, map);
				if (!ReferenceEquals(v, nv)) f.SetValue(target, nv);
			}
		}

		static object CopyValue(object v, Dictionary<object, object> map)
		{
			if (v == null) return null;
			object mapped;
			if (map.TryGetValue(v, out mapped)) return mapped;
			if (v is Object) return v;
			if (v is string || v is Delegate || v.GetType().IsValueType) return v;
			Array arr = v as Array;
			if (arr != null)
			{
				if (arr.Rank != 1) return arr.Clone();
				Array na = Array.CreateInstance(arr.GetType().GetElementType(), arr.Length);
				map[v] = na;
				for (int i = 0; i < arr.Length; i++) na.SetValue(CopyValue(arr.GetValue(i), map), i);
				return na;
			}
			Type t = v.GetType();
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList src = (IList)v;
				IList nl = (IList)Activator.CreateInstance(t);
				map[v] = nl;
				foreach (object e in src) nl.Add(CopyValue(e, map));
				return nl;
			}
			if (t.IsDefined(typeof(SerializableAttribute), false) && !typeof(IEnumerable).IsAssignableFrom(t) && t.Namespace != "System")
			{
				object copy = s_memberwise.Invoke(v, null);
				// Two fields that point at the same [Serializable] object still point at one
				// shared copy here. Unity's plain serialization writes each reference out on its
				// own, so its clone gets separate objects unless SerializeReference is used.
				map[v] = copy;
				FixFields(copy, t, map);
				return copy;
			}
			// Any other reference, such as a Dictionary or an instance of a class without
			// [Serializable], is shared by the source and the copy here. Unity does not serialize
			// such fields, so its clone does not receive the source's reference.
			return v;
		}
	}
}
