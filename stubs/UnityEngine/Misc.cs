// Stand-in for the Unity engine (UnityEngine): Debug, GUI, GUIStyle, Gizmos, RenderSettings and the script attributes, own code written from the game's calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// Debug lines go to the host log as they are.
	public sealed class Debug
	{
		static string Text(object message)
		{
			return message == null ? "Null" : message.ToString();
		}

		public static void Log(object message)
		{
			Player.Log(Text(message));
		}

		public static void Log(object message, Object context)
		{
			Player.Log(Text(message));
		}

		public static void LogWarning(object message)
		{
			Player.Log(Text(message));
		}

		public static void LogWarning(object message, Object context)
		{
			Player.Log(Text(message));
		}

		public static void LogError(object message)
		{
			Player.Log(Text(message));
		}

		public static void LogError(object message, Object context)
		{
			Player.Log(Text(message));
		}

		public static void LogException(Exception exception)
		{
			Player.Log(exception == null ? "Null" : exception.GetType().Name + ": " + exception.Message);
		}

		public static void DrawLine(Vector3 start, Vector3 end)
		{
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color)
		{
		}

		public static void DrawRay(Vector3 start, Vector3 dir)
		{
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	public class GUIStyle
	{
		public int fontSize;
		public Color textColor = new Color(1f, 1f, 1f, 1f);

		public GUIStyle()
		{
		}

		public GUIStyle(GUIStyle other)
		{
			if (other != null)
			{
				fontSize = other.fontSize;
				textColor = other.textColor;
			}
		}
	}

	// Immediate-mode GUI: nothing is drawn; labels are recorded so a host or test can read them.
	public class GUI
	{
		// The text of the last label drawn (kept until another one is drawn or the host resets).
		public static string LastLabel;

		// Every label drawn during the current frame's OnGUI pass, in order.
		public static readonly List<string> Labels = new List<string>();

		public static void Label(Rect position, string text)
		{
			LastLabel = text;
			Labels.Add(text);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Label(position, text);
		}

		internal static void BeginFrame()
		{
			Labels.Clear();
		}

		internal static void ResetState()
		{
			LastLabel = null;
			Labels.Clear();
		}
	}

	// Editor-only drawing; kept as values, nothing is drawn.
	public sealed class Gizmos
	{
		public static Color color { get; set; }

		public static void DrawLine(Vector3 from, Vector3 to)
		{
		}

	}

	public sealed class RenderSettings
	{
		public static bool fog { get; set; }
	}

	// ---- script attributes ----

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public Type m_Type1;
		public Type m_Type2;

		public RequireComponent(Type requiredComponent)
		{
			m_Type0 = requiredComponent;
		}

		public RequireComponent(Type requiredComponent, Type requiredComponent2)
		{
			m_Type0 = requiredComponent;
			m_Type1 = requiredComponent2;
		}

		public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3)
		{
			m_Type0 = requiredComponent;
			m_Type1 = requiredComponent2;
			m_Type2 = requiredComponent3;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
			componentMenu = menuName;
		}

		public string componentMenu { get; private set; }
	}
}
