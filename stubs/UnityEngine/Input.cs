// Stand-in for the Unity engine (UnityEngine): Input and Gyroscope, fed by the host through Player, own code written from the game's calls.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Gyroscope
	{
		internal Quaternion m_attitude = new Quaternion(0f, 0f, 0f, 1f);

		public bool enabled { get; set; }

		public Quaternion attitude { get { return m_attitude; } }
	}

	public sealed class Input
	{
		internal static Vector3 s_mousePosition;
		// where the mouse was when the frame began: "Mouse X"/"Mouse Y" are the moves since
		internal static Vector3 s_lastMousePosition;
		internal static readonly bool[] s_held = new bool[3];
		internal static readonly bool[] s_down = new bool[3];
		internal static readonly bool[] s_up = new bool[3];
		internal static readonly HashSet<KeyCode> s_keysDown = new HashSet<KeyCode>();
		internal static Touch[] s_touches = new Touch[0];
		internal static Vector3 s_acceleration;
		internal static readonly Dictionary<string, float> s_axes = new Dictionary<string, float>();
		internal static Gyroscope s_gyro = new Gyroscope();

		public static Vector3 mousePosition { get { return s_mousePosition; } }

		public static bool GetMouseButton(int button)
		{
			return button >= 0 && button < 3 && s_held[button];
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button >= 0 && button < 3 && s_up[button];
		}

		// A pressed key counts as down and held for the one frame after the host pressed it.
		public static bool GetKeyDown(KeyCode key)
		{
			return s_keysDown.Contains(key);
		}

		public static Touch[] touches { get { return (Touch[])s_touches.Clone(); } }

		public static int touchCount { get { return s_touches.Length; } }

		public static Vector3 acceleration { get { return s_acceleration; } }

		public static Gyroscope gyro { get { return s_gyro; } }

		// Fed axes keep their value until fed again; "Fire1".."Fire3" follow the mouse buttons unless fed;
		// "Mouse X"/"Mouse Y" are the mouse move of this frame in pixels times 0.1 (the engine's default
		// sensitivity), none on the frame the button goes down (a finger landing, not a move).
		public static float GetAxis(string axisName)
		{
			float v;
			if (axisName != null && s_axes.TryGetValue(axisName, out v)) return v;
			switch (axisName)
			{
				case "Fire1": return s_held[0] ? 1f : 0f;
				case "Fire2": return s_held[1] ? 1f : 0f;
				case "Fire3": return s_held[2] ? 1f : 0f;
				case "Mouse X": return s_down[0] ? 0f : (s_mousePosition.x - s_lastMousePosition.x) * 0.1f;
				case "Mouse Y": return s_down[0] ? 0f : (s_mousePosition.y - s_lastMousePosition.y) * 0.1f;
			}
			return 0f;
		}

		internal static void Press(int button)
		{
			if (button < 0 || button >= 3) return;
			s_held[button] = true;
			s_down[button] = true;
		}

		internal static void Release(int button)
		{
			if (button < 0 || button >= 3) return;
			s_held[button] = false;
			s_up[button] = true;
		}

		internal static void BeginFrame()
		{
			for (int i = 0; i < 3; i++) { s_down[i] = false; s_up[i] = false; }
			s_keysDown.Clear();
			s_lastMousePosition = s_mousePosition;
		}

		internal static void ResetState()
		{
			s_mousePosition = new Vector3(0f, 0f, 0f);
			s_lastMousePosition = s_mousePosition;
			for (int i = 0; i < 3; i++) { s_held[i] = false; s_down[i] = false; s_up[i] = false; }
			s_keysDown.Clear();
			s_touches = new Touch[0];
			s_acceleration = new Vector3(0f, 0f, 0f);
			s_axes.Clear();
			s_gyro = new Gyroscope();
		}
	}
}
