// Stand-in for the Unity engine (UnityEngine): Resources, serving what the host registered (Player.RegisterResource), own code written from the game's calls.
using System;

namespace UnityEngine
{
	public sealed class Resources
	{
		// What the host registered for the path, else a blank placeholder of the asked type named after
		// the path's last part (missing art).
		public static Object Load(string path, Type systemTypeInstance)
		{
			return Player.LoadResource(path, systemTypeInstance);
		}

		public static Object Load(string path)
		{
			return Player.LoadResource(path, typeof(Object));
		}

		public static T Load<T>(string path) where T : Object
		{
			return (T)Player.LoadResource(path, typeof(T));
		}
	}
}
