// Stand-in for the Unity engine (UnityEngine): Touch, own code written from the game's calls.
namespace UnityEngine
{
	// The host fills touches in (Player.SetTouches), so every member can be set.
	public struct Touch
	{
		public Touch(int fingerId, Vector2 position, TouchPhase phase)
			: this(fingerId, position, Vector2.zero, phase)
		{
		}

		public Touch(int fingerId, Vector2 position, Vector2 deltaPosition, TouchPhase phase)
		{
			this.fingerId = fingerId;
			this.position = position;
			this.deltaPosition = deltaPosition;
			this.phase = phase;
			deltaTime = 0f;
			tapCount = 1;
		}

		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}
}
