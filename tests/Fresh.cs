using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

// Each test starts as a new run of the game would: an empty engine, no saved prefs, and the game's
// static values as they are at first load.
public static class Fresh
{
	static List<KeyValuePair<FieldInfo, object>> inicial;

	public static void Start()
	{
		if (inicial == null)
		{
			inicial = new List<KeyValuePair<FieldInfo, object>>();
			foreach (Type t in typeof(Global).Assembly.GetTypes())
			{
				if (t.ContainsGenericParameters)
					continue;
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (!f.IsLiteral && !f.IsInitOnly)
						inicial.Add(new KeyValuePair<FieldInfo, object>(f, f.GetValue(null)));
				}
			}
		}
		Player.Reset();
		Player.ClearPrefs();
		foreach (KeyValuePair<FieldInfo, object> par in inicial)
			par.Key.SetValue(null, par.Value is Array a ? a.Clone() : par.Value);
	}
}
