// Stand-in for the Unity engine (UnityEngine): Camera (projection, screen/world conversions), own code written from the game's calls.
using System;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		bool m_customProjection;
		Matrix4x4 m_projection;
		float m_aspect = -1f;

		public float fieldOfView { get; set; } = 60f;
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
		public int cullingMask { get; set; } = -1;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public float depth { get; set; }

		// The first enabled camera tagged "MainCamera" on an active object, else the first enabled camera.
		public static Camera main
		{
			get
			{
				Camera any = null;
				foreach (GameObject go in Player.SceneObjects())
				{
					if (!go.activeInHierarchy) continue;
					foreach (Component c in go.m_components)
					{
						Camera cam = c as Camera;
						if (cam == null || cam.m_destroyed || !cam.enabled) continue;
						if (go.tag == "MainCamera") return cam;
						// Unlike Unity, where Camera.main is null when no enabled camera carries
						// the MainCamera tag, this stub falls back to the first enabled camera
						// found on an active object, so untagged cameras still count.
						if (any == null) any = cam;
					}
				}
				return any;
			}
		}

		// ---- viewport ----

		public Rect pixelRect
		{
			get
			{
				Rect r = rect;
				float x0 = Clamp01(r.x), y0 = Clamp01(r.y);
				float x1 = Clamp01(r.x + r.width), y1 = Clamp01(r.y + r.height);
				return new Rect(x0 * Screen.width, y0 * Screen.height, (x1 - x0) * Screen.width, (y1 - y0) * Screen.height);
			}
		}

		static float Clamp01(float v)
		{
			return v < 0f ? 0f : (v > 1f ? 1f : v);
		}

		public float aspect
		{
			get
			{
				if (m_aspect > 0f) return m_aspect;
				Rect p = pixelRect;
				return p.height > 0f ? p.width / p.height : 1f;
			}
			set { m_aspect = value; }
		}

		// ---- matrices (OpenGL convention: the camera looks down -z of its view space) ----

		public Matrix4x4 projectionMatrix
		{
			get { return m_customProjection ? m_projection : BuildProjection(); }
			set
			{
				m_projection = value;
				m_customProjection = true;
			}
		}

		Matrix4x4 BuildProjection()
		{
			Matrix4x4 m = new Matrix4x4();
			float n = nearClipPlane, f = farClipPlane, a = aspect;
			if (orthographic)
			{
				float h = orthographicSize, w = h * a;
				m[0, 0] = 1f / w;
				m[1, 1] = 1f / h;
				m[2, 2] = -2f / (f - n);
				m[2, 3] = -(f + n) / (f - n);
				m[3, 3] = 1f;
			}
			else
			{
				float cot = 1f / (float)Math.Tan(fieldOfView * Math.PI / 360.0);
				m[0, 0] = cot / a;
				m[1, 1] = cot;
				m[2, 2] = (f + n) / (n - f);
				m[2, 3] = 2f * f * n / (n - f);
				m[3, 2] = -1f;
			}
			return m;
		}

		public Matrix4x4 worldToCameraMatrix
		{
			get
			{
				Matrix4x4 flip = Matrix4x4.Scale(new Vector3(1f, 1f, -1f));
				return flip * Matrix4x4.Inverse(Matrix4x4.TRS(transform.position, transform.rotation, new Vector3(1f, 1f, 1f)));
			}
		}

		public Matrix4x4 cameraToWorldMatrix
		{
			get { return Matrix4x4.Inverse(worldToCameraMatrix); }
		}

		static void Mul(Matrix4x4 m, float x, float y, float z, float w, out float ox, out float oy, out float oz, out float ow)
		{
			ox = m[0, 0] * x + m[0, 1] * y + m[0, 2] * z + m[0, 3] * w;
			oy = m[1, 0] * x + m[1, 1] * y + m[1, 2] * z + m[1, 3] * w;
			oz = m[2, 0] * x + m[2, 1] * y + m[2, 2] * z + m[2, 3] * w;
			ow = m[3, 0] * x + m[3, 1] * y + m[3, 2] * z + m[3, 3] * w;
		}

		// ---- conversions ----

		// Screen pixels (x, y) and z = distance in front of the camera in world units.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = worldToCameraMatrix.MultiplyPoint3x4(position);
			float cx, cy, cz, cw;
			Mul(projectionMatrix, v.x, v.y, v.z, 1f, out cx, out cy, out cz, out cw);
			if (Math.Abs(cw) < 1e-12f) cw = 1e-12f;
			Rect p = pixelRect;
			return new Vector3(p.x + (cx / cw + 1f) * 0.5f * p.width, p.y + (cy / cw + 1f) * 0.5f * p.height, -v.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 v = ScreenToView(position.x, position.y, position.z);
			return cameraToWorldMatrix.MultiplyPoint3x4(v);
		}

		// The view-space point on the line through the screen point whose depth in front of the camera is depth.
		Vector3 ScreenToView(float sx, float sy, float depth)
		{
			Rect p = pixelRect;
			float nx = p.width > 0f ? (sx - p.x) / p.width * 2f - 1f : 0f;
			float ny = p.height > 0f ? (sy - p.y) / p.height * 2f - 1f : 0f;
			Matrix4x4 inv = Matrix4x4.Inverse(projectionMatrix);
			float ax, ay, az, aw, bx, by, bz, bw;
			Mul(inv, nx, ny, -1f, 1f, out ax, out ay, out az, out aw);
			Mul(inv, nx, ny, 1f, 1f, out bx, out by, out bz, out bw);
			Vector3 a = new Vector3(ax / aw, ay / aw, az / aw);
			Vector3 b = new Vector3(bx / bw, by / bw, bz / bw);
			float dz = b.z - a.z;
			float t = Math.Abs(dz) < 1e-12f ? 0f : (-depth - a.z) / dz;
			return a + (b - a) * t;
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			Vector3 far = ScreenToWorldPoint(new Vector3(position.x, position.y, farClipPlane));
			return new Ray(near, far - near);
		}

	}
}
