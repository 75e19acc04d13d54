// Stand-in for the Unity engine (UnityEngine): Application, Screen, SleepTimeout, SystemInfo, iPhoneSettings, own code written from the game's calls.
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public sealed class Application
	{
		internal static string s_loadedLevelName = "";

		// Loads at the end of the current frame (Player.Step), like the old blocking call did for the next frame.
		public static void LoadLevel(string name)
		{
			Player.RequestLoad(name);
		}

		public static string loadedLevelName { get { return s_loadedLevelName; } }

		public static void OpenURL(string url)
		{
			// Only writes the address to the host log; Unity opens it in the system browser.
			Player.Log("[url] " + url);
		}

		public static void Quit()
		{
			Player.Log("[quit]");
			Player.Running = false;
		}

		public static void ExternalCall(string functionName, params object[] args)
		{
			StringBuilder sb = new StringBuilder("[external] ");
			sb.Append(functionName);
			if (args != null)
				foreach (object a in args) sb.Append(' ').Append(a == null ? "null" : a.ToString());
			// Only logs the call, where Unity's web player calls the page's JavaScript function.
			Player.Log(sb.ToString());
		}

		public static bool isEditor { get { return false; } }

		public static bool isPlaying { get { return true; } }

		public static bool runInBackground { get; set; }

		public static SystemLanguage systemLanguage { get { return Player.SystemLanguage; } }

		internal static void ResetState()
		{
			s_loadedLevelName = "";
			runInBackground = false;
		}
	}

	public sealed class Screen
	{
		static int s_width = 1280;
		static int s_height = 720;
		static bool s_fullScreen;
		static Resolution s_desktop = MakeResolution(1920, 1080);

		static Resolution MakeResolution(int w, int h)
		{
			Resolution r = new Resolution();
			r.width = w;
			r.height = h;
			r.refreshRate = 60;
			return r;
		}

		// Settable by the host (the game only reads them).
		public static int width { get { return s_width; } set { s_width = value; } }
		public static int height { get { return s_height; } set { s_height = value; } }

		public static bool fullScreen { get { return s_fullScreen; } set { s_fullScreen = value; } }

		// The display's own resolution (settable by the host).
		public static Resolution currentResolution { get { return s_desktop; } set { s_desktop = value; } }

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			// The new size applies at once here, while Unity switches resolution only when the
			// current frame ends.
			s_width = width;
			s_height = height;
			s_fullScreen = fullscreen;
		}

		public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
		{
			// The preferred refresh rate is ignored in this stub.
			SetResolution(width, height, fullscreen);
		}

		public static int sleepTimeout { get; set; }

		public static ScreenOrientation orientation { get; set; }

		internal static void ResetState()
		{
			s_width = 1280;
			s_height = 720;
			s_fullScreen = false;
			s_desktop = MakeResolution(1920, 1080);
			sleepTimeout = SleepTimeout.SystemSetting;
			orientation = ScreenOrientation.LandscapeLeft;
		}
	}

	public sealed class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	// Plain values of the machine the host runs on; settable so a host or a test can fix them.
	public sealed class SystemInfo
	{
		public static string deviceName { get; set; } = Environment.MachineName;
		public static string deviceModel { get; set; } = "PC";
		public static string graphicsDeviceName { get; set; } = "Stand-in renderer";
		public static string operatingSystem { get; set; } = RuntimeInformation.OSDescription;
		public static string deviceUniqueIdentifier { get; set; } = MakeId();
		/// <summary>
		/// Fixed at true here, while Unity reports whether the device has an accelerometer.
		/// </summary>
		public static bool supportsAccelerometer { get { return true; } }
		public static bool supportsGyroscope { get { return Player.SupportsGyroscope; } }

		static string MakeId()
		{
			byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
			StringBuilder sb = new StringBuilder();
			foreach (byte b in hash) sb.Append(b.ToString("x2"));
			return sb.ToString();
		}
	}

	public sealed class iPhoneSettings
	{
		public static bool screenCanDarken { get; set; }
	}
}
