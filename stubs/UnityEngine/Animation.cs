// Stand-in for the Unity engine (UnityEngine): legacy Animation, AnimationState, AnimationClip, WrapMode and ParticleSystem (timing state only), own code written from the game's calls.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Clamp = 1,
		Loop = 2,
		PingPong = 4,
		ClampForever = 8
	}

	public enum PlayMode
	{
		StopSameLayer = 0,
		StopAll = 4
	}

	public sealed class AnimationClip : Object
	{
		public float length { get; set; } = 1f;
		public WrapMode wrapMode { get; set; }
	}

	public sealed class AnimationState
	{
		internal bool m_playing;

		public string name { get; set; }
		public AnimationClip clip { get; internal set; }
		public int layer { get; set; }
		public float speed { get; set; } = 1f;
		public float time { get; set; }
		public WrapMode wrapMode { get; set; }

		// A host or a test may set the length (the clip's, else 1 second).
		float m_length = -1f;
		public float length
		{
			get { return m_length >= 0f ? m_length : (clip != null ? clip.length : 1f); }
			set { m_length = value; }
		}

		public float normalizedTime
		{
			get { return length > 0f ? time / length : 0f; }
			set { time = value * length; }
		}

		// enabled = playing
		public bool enabled
		{
			get { return m_playing; }
			set { m_playing = value; }
		}

		internal AnimationState Copy()
		{
			return (AnimationState)MemberwiseClone();
		}
	}

	public sealed class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> m_states = new List<AnimationState>();

		public AnimationClip clip { get; set; }
		public WrapMode wrapMode { get; set; }

		// Clips by name: the state is made on first use.
		public AnimationState this[string name]
		{
			// A name with no state makes a new state here and adds it, unlike Unity, which gives
			// null for a clip that is not in the component.
			get { return State(name); }
		}

		AnimationState State(string name)
		{
			foreach (AnimationState s in m_states) if (s.name == name) return s;
			AnimationState st = new AnimationState();
			st.name = name;
			st.wrapMode = wrapMode;
			if (clip != null && clip.name == name) st.clip = clip;
			m_states.Add(st);
			return st;
		}

		public bool Play()
		{
			if (clip != null) return Play(clip.name);
			if (m_states.Count > 0) return Play(m_states[0].name);
			return false;
		}

		// Stops the other clips of the same layer; a clip already playing goes on, time is kept.
		public bool Play(string animation)
		{
			return Play(animation, PlayMode.StopSameLayer);
		}

		public bool Play(string animation, PlayMode mode)
		{
			// Any name plays and true is returned, even with no clip behind it, unlike Unity,
			// which returns false when it cannot play the animation.
			AnimationState st = State(animation);
			foreach (AnimationState s in m_states)
				if (s != st && (mode == PlayMode.StopAll || s.layer == st.layer)) StopState(s);
			st.m_playing = true;
			return true;
		}

		public void CrossFade(string animation)
		{
			Play(animation);
		}

		/// <summary>
		/// fadeLength is ignored in this stub: the clip starts and the others stop at once, where
		/// Unity blends them over that time.
		/// </summary>
		public void CrossFade(string animation, float fadeLength)
		{
			Play(animation);
		}

		public void CrossFade(string animation, float fadeLength, PlayMode mode)
		{
			Play(animation, mode);
		}

		public void Stop()
		{
			foreach (AnimationState s in m_states) StopState(s);
		}

		public void Stop(string name)
		{
			foreach (AnimationState s in m_states) if (s.name == name) StopState(s);
		}

		static void StopState(AnimationState s)
		{
			s.m_playing = false;
			s.time = 0f;
		}

		public bool IsPlaying(string name)
		{
			foreach (AnimationState s in m_states) if (s.name == name) return s.m_playing;
			return false;
		}

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState s in m_states) if (s.m_playing) return true;
				return false;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return m_states.ToArray().GetEnumerator();
		}

		internal override void OnActivity(bool active)
		{
		}

		// Playing clips advance by speed; a clip that is not looped stops (and rewinds) at its end.
		internal override void EngineTick(float dt)
		{
			if (!enabled) return;
			foreach (AnimationState s in m_states.ToArray())
			{
				if (!s.m_playing) continue;
				float len = s.length;
				s.time += dt * s.speed;
				WrapMode w = s.wrapMode == WrapMode.Default ? (clip != null && clip.name == s.name ? clip.wrapMode : WrapMode.Default) : s.wrapMode;
				// PingPong wraps back to the start here, the same as Loop, unlike Unity, which
				// plays it back and forth.
				if (w == WrapMode.Loop || w == WrapMode.PingPong)
				{
					if (len > 0f)
					{
						while (s.time >= len) s.time -= len;
						while (s.time < 0f) s.time += len;
					}
				}
				else if (w == WrapMode.ClampForever)
				{
					if (s.time > len) s.time = len;
					if (s.time < 0f) s.time = 0f;
				}
				else if ((s.speed >= 0f && s.time >= len) || (s.speed < 0f && s.time <= 0f))
				{
					StopState(s);
				}
			}
		}

		internal override void OnCloned(Object source, Dictionary<object, object> map)
		{
			List<AnimationState> states = new List<AnimationState>();
			foreach (AnimationState s in m_states) states.Add(s.Copy());
			m_states = states;
		}
	}

	// Particles are not simulated: a system is alive while it plays, for `lifetime` seconds when a host or
	// a test sets one (0 = until stopped). It starts playing when its object becomes active (playOnAwake).
	public sealed class ParticleSystem : Component
	{
		bool m_playing;
		double m_startTime;
		bool m_wasActive;

		public bool playOnAwake { get; set; } = true;
		public bool enableEmission { get; set; } = true;
		public bool loop { get; set; }
		public float lifetime { get; set; }

		public bool isPlaying { get { return m_playing && Alive(); } }

		bool Alive()
		{
			if (!m_playing) return false;
			if (lifetime <= 0f || loop) return true;
			return Time.s_time - m_startTime < lifetime;
		}

		public void Play()
		{
			Play(true);
		}

		public void Play(bool withChildren)
		{
			m_playing = true;
			m_startTime = Time.s_time;
			if (withChildren) foreach (ParticleSystem p in Children()) { p.m_playing = true; p.m_startTime = Time.s_time; }
		}

		public void Stop()
		{
			Stop(true);
		}

		public void Stop(bool withChildren)
		{
			// Stopping ends isPlaying and IsAlive at once here, whereas Unity by default only
			// stops emitting and stays alive until the particles left have died.
			m_playing = false;
			if (withChildren) foreach (ParticleSystem p in Children()) p.m_playing = false;
		}

		/// <summary>
		/// Does nothing in this stub; Unity removes the system's particles.
		/// </summary>
		public void Clear()
		{
		}

		public void Clear(bool withChildren)
		{
		}

		public bool IsAlive()
		{
			return IsAlive(true);
		}

		public bool IsAlive(bool withChildren)
		{
			if (Alive()) return true;
			if (withChildren) foreach (ParticleSystem p in Children()) if (p.Alive()) return true;
			return false;
		}

		List<ParticleSystem> Children()
		{
			List<ParticleSystem> list = new List<ParticleSystem>();
			foreach (ParticleSystem p in gameObject.GetComponentsInChildren<ParticleSystem>(true))
				if (p != this) list.Add(p);
			return list;
		}

		internal override void ResetEngineState()
		{
			m_playing = false;
			m_wasActive = false;
		}

		internal override void OnActivity(bool active)
		{
			if (active && !m_wasActive && playOnAwake)
			{
				m_playing = true;
				m_startTime = Time.s_time;
			}
			if (!active) m_playing = false;
			m_wasActive = active;
		}
	}
}
