// Stand-in for the Unity engine (UnityEngine): Time, driven by Player.Step, own code written from the game's calls.
namespace UnityEngine
{
	public sealed class Time
	{
		internal static double s_time;
		internal static double s_sinceLevel;
		internal static double s_realtime;
		internal static float s_deltaTime;
		internal static float s_unscaledDeltaTime;
		internal static float s_fixedDeltaTime = 0.02f;
		internal static float s_timeScale = 1f;
		internal static int s_frameCount;

		public static float time { get { return (float)s_time; } }
		public static float deltaTime { get { return s_deltaTime; } }
		public static float timeSinceLevelLoad { get { return (float)s_sinceLevel; } }
		public static int frameCount { get { return s_frameCount; } }

		public static float fixedDeltaTime
		{
			get { return s_fixedDeltaTime; }
			set { s_fixedDeltaTime = value; }
		}

		public static float timeScale
		{
			get { return s_timeScale; }
			set { s_timeScale = value < 0f ? 0f : value; }
		}

		internal static void BeginFrame(float dt)
		{
			s_frameCount++;
			s_unscaledDeltaTime = dt;
			// The frame delta is not capped here, unlike Unity, which limits deltaTime by
			// Time.maximumDeltaTime.
			s_deltaTime = dt * s_timeScale;
			s_time += s_deltaTime;
			s_sinceLevel += s_deltaTime;
			s_realtime += dt;
		}

		internal static void ResetState()
		{
			s_time = 0;
			s_sinceLevel = 0;
			s_realtime = 0;
			s_deltaTime = 0f;
			s_unscaledDeltaTime = 0f;
			s_fixedDeltaTime = 0.02f;
			s_timeScale = 1f;
			s_frameCount = 0;
		}
	}
}
