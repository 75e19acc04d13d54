// Stand-in for the Unity engine (UnityEngine): Rect, own code written from the game's calls.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Rect : IEquatable<Rect>
	{
		float m_x;
		float m_y;
		float m_width;
		float m_height;

		public Rect(float x, float y, float width, float height)
		{
			m_x = x;
			m_y = y;
			m_width = width;
			m_height = height;
		}

		public float x { get { return m_x; } set { m_x = value; } }
		public float y { get { return m_y; } set { m_y = value; } }
		public float width { get { return m_width; } set { m_width = value; } }
		public float height { get { return m_height; } set { m_height = value; } }

		public float xMin
		{
			get { return m_x; }
			set { float old = xMax; m_x = value; m_width = old - m_x; }
		}
		public float yMin
		{
			get { return m_y; }
			set { float old = yMax; m_y = value; m_height = old - m_y; }
		}
		public float xMax
		{
			get { return m_x + m_width; }
			set { m_width = value - m_x; }
		}
		public float yMax
		{
			get { return m_y + m_height; }
			set { m_height = value - m_y; }
		}

		public bool Contains(Vector2 point)
		{
			// Negative widths or heights are handled by swapping the edges, so a flipped rect
			// still contains points; Unity's Contains(Vector2) tests xMin/xMax and yMin/yMax as
			// stored and gives false for such rects.
			float x0 = Math.Min(xMin, xMax), x1 = Math.Max(xMin, xMax);
			float y0 = Math.Min(yMin, yMax), y1 = Math.Max(yMin, yMax);
			return point.x >= x0 && point.x < x1 && point.y >= y0 && point.y < y1;
		}

		public static bool operator ==(Rect a, Rect b)
		{
			return a.m_x == b.m_x && a.m_y == b.m_y && a.m_width == b.m_width && a.m_height == b.m_height;
		}
		public static bool operator !=(Rect a, Rect b) { return !(a == b); }

		public bool Equals(Rect other) { return this == other; }
		public override bool Equals(object other) { return other is Rect && this == (Rect)other; }
		public override int GetHashCode() { return m_x.GetHashCode() ^ (m_width.GetHashCode() << 2) ^ (m_y.GetHashCode() >> 2) ^ (m_height.GetHashCode() >> 1); }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", m_x, m_y, m_width, m_height);
		}
	}
}
