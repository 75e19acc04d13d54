// Stand-in for Stan's Assets (Android Native / iOS Native / Ultimate Mobile plug-ins): own code written from the game's calls; writes what would happen to the host log.
using UnityEngine;

/// <summary>One object of T, made on first use.</summary>
public class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T current;

	public static T instance
	{
		get
		{
			if (current == null)
			{
				current = Object.FindObjectOfType(typeof(T)) as T;
				if (current == null)
				{
					GameObject go = new GameObject(typeof(T).Name);
					current = go.AddComponent<T>();
				}
			}
			return current;
		}
	}
}

/// <summary>Android immersive (full screen) mode.</summary>
public class ImmersiveMode : SA_Singleton<ImmersiveMode>
{
	public void EnableImmersiveMode()
	{
		Player.Log("[device] immersive mode");
	}
}

public static class UM_ShareUtility
{
	public static void ShareMedia(string caption, string message, Texture2D texture)
	{
		// a picture made at run time (a screenshot) has no name: its size tells it
		string picture = texture == null ? "" : texture.name != "" ? texture.name : texture.width + "x" + texture.height;
		Player.Log("[share] " + caption + " | " + message + " | " + picture);
	}
}

public static class AndroidNativeUtility
{
	public static void OpenAppRatingPage(string url)
	{
		Player.Log("[rate] " + url);
	}
}

public static class IOSNativeUtility
{
	public static void RedirectToAppStoreRatingPage()
	{
		Player.Log("[rate] app store");
	}
}

namespace UnionAssets.FLE
{
	/// <summary>Placeholder so that the namespace exists outside this library (the game only has a using for it).</summary>
	public static class FLENamespace
	{
	}
}
