// Stand-in for the Vuforia SDK (PTC): own code written from the game's calls. Camera device, renderer and the AR camera behaviour.
using UnityEngine;

namespace Vuforia
{
	/// <summary>The device camera.</summary>
	public class CameraDevice
	{
		public enum FocusMode
		{
			FOCUS_MODE_NORMAL,
			FOCUS_MODE_TRIGGERAUTO,
			FOCUS_MODE_CONTINUOUSAUTO,
			FOCUS_MODE_INFINITY,
			FOCUS_MODE_MACRO
		}

		static CameraDevice instance = new CameraDevice();

		static CameraDevice()
		{
			Player.Resetting += instance.HostReset;
		}

		public static CameraDevice Instance
		{
			get { return instance; }
		}

		bool started;
		FocusMode focusMode = FocusMode.FOCUS_MODE_NORMAL;

		public bool IsStarted
		{
			get { return started; }
		}

		public FocusMode CurrentFocusMode
		{
			get { return focusMode; }
		}

		public bool SetFocusMode(FocusMode mode)
		{
			focusMode = mode;
			Player.Log("[device] focus " + mode);
			return true;
		}

		public bool Start()
		{
			started = true;
			Player.Log("[device] camera start");
			return true;
		}

		/// <summary>Host call: forgets that the camera was started (e.g. between tests).</summary>
		public void HostReset()
		{
			started = false;
			focusMode = FocusMode.FOCUS_MODE_NORMAL;
		}
	}

	/// <summary>Draws the camera picture behind the scene.</summary>
	public class VuforiaRenderer
	{
		static VuforiaRenderer instance = new VuforiaRenderer();

		static VuforiaRenderer()
		{
			Player.Resetting += () => instance.HostVideoBackgroundAvailable = false;
		}

		public static VuforiaRenderer Instance
		{
			get { return instance; }
		}

		/// <summary>Host flag: the video background is available even without CameraDevice.Start.</summary>
		public bool HostVideoBackgroundAvailable;

		public bool IsVideoBackgroundInfoAvailable()
		{
			return HostVideoBackgroundAvailable || CameraDevice.Instance.IsStarted;
		}
	}

	/// <summary>The AR camera's behaviour.</summary>
	public class VuforiaBehaviour : MonoBehaviour
	{
		public ScreenOrientation GetSurfaceOrientation()
		{
			return ScreenOrientation.LandscapeLeft;
		}

		public Rect GetViewportRectangle()
		{
			return new Rect(0f, 0f, Screen.width, Screen.height);
		}
	}

	public static class VuforiaUnity
	{
		/// <summary>A perspective projection (60 degree field of view at the screen's aspect).</summary>
		public static Matrix4x4 GetProjectionGL(float nearPlane, float farPlane, ScreenOrientation orientation)
		{
			float aspect = Screen.height > 0 ? (float)Screen.width / Screen.height : 1f;
			return Matrix4x4.Perspective(60f, aspect, nearPlane, farPlane);
		}
	}
}
