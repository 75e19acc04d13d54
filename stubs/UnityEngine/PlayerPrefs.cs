// Stand-in for the Unity engine (UnityEngine): PlayerPrefs, a key/value store kept for the whole process, own code written from the game's calls.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class PlayerPrefs
	{
		/// <summary>
		/// Values live only in this process's memory and are gone when it exits, unlike Unity,
		/// which saves PlayerPrefs to disk between runs.
		/// </summary>
		static readonly Dictionary<string, object> s_values = new Dictionary<string, object>();

		public static bool HasKey(string key)
		{
			return s_values.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return s_values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static float GetFloat(string key)
		{
			return GetFloat(key, 0f);
		}

		public static float GetFloat(string key, float defaultValue)
		{
			object v;
			return s_values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}

		public static string GetString(string key)
		{
			return GetString(key, "");
		}

		public static string GetString(string key, string defaultValue)
		{
			object v;
			return s_values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			s_values[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			s_values[key] = value;
		}

		public static void SetString(string key, string value)
		{
			s_values[key] = value ?? "";
		}

		public static void DeleteAll()
		{
			s_values.Clear();
		}

	}
}
