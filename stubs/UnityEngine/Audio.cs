// Stand-in for the Unity engine (UnityEngine): AudioSource and AudioClip (nothing is heard; plays are written to the host log), own code written from the game's calls.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		// seconds; 0 = unknown (a source then plays until stopped unless it loops)
		public float length { get; set; }

		public AudioClip()
		{
		}

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public sealed class AudioSource : Behaviour
	{
		bool m_playing;
		double m_startTime;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		// Off by default here, so a host's sources do not sound on their own.
		public bool playOnAwake { get; set; }

		public bool isPlaying
		{
			get
			{
				if (!m_playing) return false;
				if (!loop && clip != null && clip.length > 0f && Time.s_time - m_startTime >= clip.length) m_playing = false;
				return m_playing;
			}
		}

		public float time
		{
			get { return m_playing ? (float)(Time.s_time - m_startTime) : 0f; }
		}

		public void Play()
		{
			if (!enabled || gameObject == null || !gameObject.activeInHierarchy) return;
			m_playing = true;
			m_startTime = Time.s_time;
			Player.Log("[sound] " + gameObject.name + (clip != null ? " (" + clip.name + ")" : ""));
		}

		public void Play(ulong delay)
		{
			Play();
		}

		public void PlayOneShot(AudioClip clip)
		{
			if (!enabled || gameObject == null || !gameObject.activeInHierarchy) return;
			Player.Log("[sound] " + gameObject.name + (clip != null ? " (" + clip.name + ")" : ""));
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			PlayOneShot(clip);
		}

		public void Stop()
		{
			m_playing = false;
		}

		public void Pause()
		{
			m_playing = false;
		}

		internal override void ResetEngineState()
		{
			m_playing = false;
			m_wasActive = false;
		}

		bool m_wasActive;

		internal override void OnActivity(bool active)
		{
			bool was = m_wasActive;
			m_wasActive = active;
			if (!active) m_playing = false;
			else if (!was && playOnAwake && clip != null && enabled) Play();
		}
	}
}
