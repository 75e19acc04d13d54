// The start: small helpers for building scenes, and the blank placeholders for unset fields.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Plays the scene editor's part for fields nobody set: Fill gives each unset reference field of
/// the project's components a blank object of its type, or points it at the one instance of a
/// project class that the scene placed.
/// </summary>
public static class Placeholders
{
	static readonly Assembly game = typeof(TesteAnimacao).Assembly;

	/// <summary>A new object under parent, at the parent's origin, unrotated, scale 1.</summary>
	public static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
		}
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		return go;
	}

	public static T Add<T>(GameObject go) where T : Component
	{
		return go.AddComponent<T>();
	}

	/// <summary>
	/// Walks the project's components under root (inactive ones too) and fills every public or
	/// [SerializeField] reference field that is still null. Set fields are never touched. A page's
	/// blanks go under the page itself, the others under root.
	/// </summary>
	public static void Fill(GameObject root, bool prefab)
	{
		List<Component> comps = new List<Component>(root.GetComponentsInChildren<Component>(true));
		foreach (Component comp in comps)
		{
			if (comp == null || comp.GetType().Assembly != game)
			{
				continue;
			}
			// A page's own controls sit on the page, so they come and go with it; the rest in root.
			GameObject container = null;
			GameObject owner = comp is UIPage && comp.GetComponent<UIPanelBase>() != null ? comp.gameObject : root;
			foreach (FieldInfo f in Fields(comp.GetType()))
			{
				Type t = f.FieldType;
				if (t.IsValueType || t == typeof(string) || f.GetValue(comp) != null)
				{
					continue;
				}
				object value = null;
				if (t.IsArray)
				{
					value = Array.CreateInstance(t.GetElementType(), 0);
				}
				else if (t.Assembly == game)
				{
					if (!prefab && typeof(Component).IsAssignableFrom(t))
					{
						value = Single(t);
					}
				}
				else if (t == typeof(GameObject) || t == typeof(Transform) || typeof(Component).IsAssignableFrom(t))
				{
					if (container == null)
					{
						container = Container(owner);
					}
					GameObject pai = Child(container, f.Name + "Pai");
					GameObject go = Child(pai, f.Name);
					if (t == typeof(GameObject))
					{
						value = go;
					}
					else if (t == typeof(Transform))
					{
						value = go.transform;
					}
					else
					{
						value = go.AddComponent(t);
					}
					// The code reads .renderer on most objects (colour, enabled), so a blank one
					// carries a plain renderer too.
					if (t != typeof(Camera) && t != typeof(Transform) && go.GetComponent<Renderer>() == null)
					{
						go.AddComponent<MeshRenderer>();
					}
				}
				else if (t == typeof(Material) || t == typeof(Texture) || t == typeof(Texture2D) || t == typeof(AudioClip) || t == typeof(GUIStyle))
				{
					value = Blank(t, f.Name);
				}
				if (value != null)
				{
					f.SetValue(comp, value);
				}
			}
		}
	}

	/// <summary>Public and [SerializeField] instance fields declared by the project's classes.</summary>
	static List<FieldInfo> Fields(Type type)
	{
		List<FieldInfo> list = new List<FieldInfo>();
		for (Type t = type; t != null && t.Assembly == game; t = t.BaseType)
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (f.IsPublic || f.IsDefined(typeof(SerializeField), true))
				{
					if (!f.IsInitOnly)
					{
						list.Add(f);
					}
				}
			}
		}
		return list;
	}

	/// <summary>The one live component of that type (inactive included), or null when there is none or more than one.</summary>
	static object Single(Type t)
	{
		Component found = null;
		foreach (GameObject go in Player.AllObjects())
		{
			foreach (Component c in go.GetComponents<Component>())
			{
				if (c != null && t.IsInstanceOfType(c))
				{
					if (found != null && found != c)
					{
						return null;
					}
					found = c;
				}
			}
		}
		return found;
	}

	static GameObject Container(GameObject root)
	{
		foreach (Transform child in root.transform)
		{
			if (child.gameObject.name == "Placeholders")
			{
				return child.gameObject;
			}
		}
		return Child(root, "Placeholders");
	}

	static object Blank(Type t, string name)
	{
		object o;
		if (t == typeof(Texture2D))
		{
			o = new Texture2D(1, 1, TextureFormat.RGB24, false);
		}
		else
		{
			o = Activator.CreateInstance(t, true);
		}
		UnityEngine.Object uo = o as UnityEngine.Object;
		if (uo != null)
		{
			uo.name = name;
		}
		return o;
	}
}
