// Stand-in for the Unity engine (UnityEngine): Renderer, MeshRenderer, Material, Texture, Texture2D (state only, nothing is drawn), own code written from the game's calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		bool m_enabled = true;
		Material[] m_materials = new Material[0];
		// materials this renderer made for itself by reading .material (those are not copied again)
		List<Material> m_owned = new List<Material>();

		public bool enabled { get { return m_enabled; } set { m_enabled = value; } }

		public Material sharedMaterial
		{
			get { return m_materials.Length > 0 ? m_materials[0] : null; }
			set
			{
				if (m_materials.Length == 0) m_materials = new Material[1];
				m_materials[0] = value;
			}
		}

		public Material[] sharedMaterials
		{
			get { return (Material[])m_materials.Clone(); }
			set { m_materials = value == null ? new Material[0] : (Material[])value.Clone(); }
		}

		// Reading gives this renderer's own copy, named "<name> (Instance)", made once.
		public Material material
		{
			get
			{
				if (m_materials.Length == 0) m_materials = new Material[1];
				m_materials[0] = Own(m_materials[0]);
				return m_materials[0];
			}
			set { sharedMaterial = value; }
		}

		public Material[] materials
		{
			get
			{
				for (int i = 0; i < m_materials.Length; i++) m_materials[i] = Own(m_materials[i]);
				return (Material[])m_materials.Clone();
			}
			set { sharedMaterials = value; }
		}

		Material Own(Material m)
		{
			if (Object.IsNull(m)) m = new Material { name = "Default-Material" };
			foreach (Material o in m_owned) if (ReferenceEquals(o, m)) return m;
			Material copy = new Material(m);
			copy.name = m.name + " (Instance)";
			m_owned.Add(copy);
			return copy;
		}

		internal override void OnCloned(Object source, Dictionary<object, object> map)
		{
			// a copy shares the materials but owns none of them yet
			m_owned = new List<Material>();
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public TextureFormat format { get; private set; }
		public bool mipmap { get; private set; }

		// What ReadPixels last copied (the screen rectangle and the destination), for a host or a test.
		public Rect lastReadRect { get; private set; }
		public int applyCount { get; private set; }

		internal Texture2D() : this(2, 2)
		{
		}

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
		{
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			this.format = format;
			this.mipmap = mipmap;
		}

		/// <summary>
		/// Only the source rectangle is recorded; destX and destY are ignored and no pixels are
		/// copied, whereas Unity reads screen pixels into the texture at that destination.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			lastReadRect = source;
		}

		/// <summary>
		/// The mipmap flag is ignored along with the destination; only the rectangle is kept.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
		{
			lastReadRect = source;
		}

		/// <summary>
		/// Only counts the call; Unity uploads the texture's pixel changes to the GPU here.
		/// </summary>
		public void Apply()
		{
			applyCount++;
		}

		public void Apply(bool updateMipmaps)
		{
			applyCount++;
		}
	}

	public class Material : Object
	{
		Dictionary<string, Color> m_colors = new Dictionary<string, Color>();
		Dictionary<string, float> m_floats = new Dictionary<string, float>();
		Dictionary<string, Texture> m_textures = new Dictionary<string, Texture>();

		/// <summary>
		/// Unity has no public constructor without a shader; here a new material starts with only a
		/// white _Color and no shader at all.
		/// </summary>
		public Material()
		{
			m_colors["_Color"] = new Color(1f, 1f, 1f, 1f);
		}

		public Material(Material source)
		{
			name = source.name;
			m_colors = new Dictionary<string, Color>(source.m_colors);
			m_floats = new Dictionary<string, float>(source.m_floats);
			m_textures = new Dictionary<string, Texture>(source.m_textures);
		}

		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public Texture mainTexture
		{
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}

		public void SetColor(string propertyName, Color color)
		{
			m_colors[propertyName] = color;
		}

		// An unset tint reads as the particle shaders' default mid grey; other unset colours as clear black.
		public Color GetColor(string propertyName)
		{
			Color c;
			if (m_colors.TryGetValue(propertyName, out c)) return c;
			if (propertyName == "_TintColor") return new Color(0.5f, 0.5f, 0.5f, 0.5f);
			return new Color(0f, 0f, 0f, 0f);
		}

		public void SetFloat(string propertyName, float value)
		{
			m_floats[propertyName] = value;
		}

		public float GetFloat(string propertyName)
		{
			float f;
			return m_floats.TryGetValue(propertyName, out f) ? f : 0f;
		}

		public void SetTexture(string propertyName, Texture texture)
		{
			m_textures[propertyName] = texture;
		}

		public Texture GetTexture(string propertyName)
		{
			Texture t;
			return m_textures.TryGetValue(propertyName, out t) ? t : null;
		}

		internal override void OnCloned(Object source, Dictionary<object, object> map)
		{
			m_colors = new Dictionary<string, Color>(m_colors);
			m_floats = new Dictionary<string, float>(m_floats);
			m_textures = new Dictionary<string, Texture>(m_textures);
		}
	}
}
