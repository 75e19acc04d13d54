// Stand-in for iTween (Pixelplacement): own code written from the game's calls. The component that runs a GameObject's tweens.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Added by iTween to the target. Each Update advances every tween by Time.deltaTime: a tween waits
/// its "delay", then starts (reading the current values and replacing any running tween of the same
/// kind), runs for "time" seconds with its easing, lands exactly on the target values and sends
/// "oncomplete" by name to the target's MonoBehaviours.
/// </summary>
public class iTweenRunner : MonoBehaviour
{
	/// <summary>
	/// The object's tweens are kept in one list, and Update walks a copy of it so that tweens can
	/// be removed or replaced during the pass. The removed flag stops the copy from running a tween
	/// that has already been dropped. A tween reads its start values in Begin only once its delay
	/// runs out. Step then eases between the start and end values, and Finish sets the end values
	/// exactly.
	/// </summary>
	List<Tween> tweens = new List<Tween>();

	internal void Add(Tween t)
	{
		tweens.Add(t);
	}

	internal void StopAll()
	{
		foreach (Tween t in tweens)
			t.removed = true;
		tweens.Clear();
	}

	/// <summary>Number of tweens waiting or running (for the host and tests).</summary>
	public int Count
	{
		get { return tweens.Count; }
	}

	void Update()
	{
		float dt = Time.deltaTime;
		Tween[] snapshot = tweens.ToArray();
		for (int i = 0; i < snapshot.Length; i++)
		{
			Tween t = snapshot[i];
			if (t.removed)
				continue;
			float advance = dt;
			if (!t.started)
			{
				t.waited += dt;
				if (t.waited < t.delay)
					continue;
				advance = t.waited - t.delay;
				foreach (Tween other in tweens.ToArray())
				{
					if (other != t && other.started && other.kind == t.kind)
					{
						other.removed = true;
						tweens.Remove(other);
					}
				}
				if (!t.Begin())
				{
					t.removed = true;
					tweens.Remove(t);
					continue;
				}
			}
			t.elapsed += advance;
			if (t.elapsed >= t.duration)
			{
				t.removed = true;
				tweens.Remove(t);
				t.Finish();
				SendComplete(t.oncomplete);
			}
			else
			{
				t.Step(t.elapsed / t.duration);
			}
		}
	}

	void SendComplete(string method)
	{
		if (string.IsNullOrEmpty(method) || this == null)
			return;
		foreach (MonoBehaviour mb in gameObject.GetComponents<MonoBehaviour>())
		{
			if (mb == null)
				continue;
			for (Type type = mb.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
			{
				// Only a method taking no parameters matches here, so no completion parameter is
				// passed and nothing goes to another object, unlike iTween, which accepts
				// oncompleteparams and oncompletetarget.
				MethodInfo m = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null)
				{
					m.Invoke(mb, null);
					break;
				}
			}
		}
	}

	/// <summary>One tween and its arguments.</summary>
	internal class Tween
	{
		internal TweenKind kind;
		internal float delay;
		internal float duration = 1f;
		internal iTween.EaseType ease = iTween.EaseType.easeOutExpo;
		internal string oncomplete;
		internal bool started;
		internal bool removed;
		internal float waited;
		internal float elapsed;

		GameObject target;
		Dictionary<string, object> args = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
		bool isLocal;

		Vector3 fromV, toV;
		Renderer[] renderers;
		Color[] fromColors, toColors;
		AudioSource source;
		float fromVolume, toVolume, fromPitch, toPitch;
		bool hasVolume, hasPitch;
		/// <summary>
		/// The fixed seed makes every shake repeat the same sequence of offsets, unlike iTween,
		/// which draws its shake offsets from Unity's random generator.
		/// </summary>
		System.Random shakeRandom = new System.Random(7);

		internal Tween(GameObject target, TweenKind kind, Hashtable table)
		{
			this.target = target;
			this.kind = kind;
			if (table != null)
			{
				foreach (DictionaryEntry e in table)
				{
					if (e.Key != null)
						args[e.Key.ToString()] = e.Value;
				}
			}
			delay = GetFloat("delay", 0f);
			duration = GetFloat("time", 1f);
			isLocal = GetBool("islocal", false);
			oncomplete = args.ContainsKey("oncomplete") && args["oncomplete"] != null ? args["oncomplete"].ToString() : null;
			object easeValue;
			if (args.TryGetValue("easetype", out easeValue) && easeValue != null)
			{
				if (easeValue is iTween.EaseType)
				{
					ease = (iTween.EaseType)easeValue;
				}
				else
				{
					iTween.EaseType parsed;
					if (Enum.TryParse<iTween.EaseType>(easeValue.ToString(), true, out parsed))
						ease = parsed;
				}
			}
		}

		float GetFloat(string key, float fallback)
		{
			object v;
			if (args.TryGetValue(key, out v) && v != null)
				return Convert.ToSingle(v);
			return fallback;
		}

		bool GetBool(string key, bool fallback)
		{
			object v;
			if (args.TryGetValue(key, out v) && v != null)
				return Convert.ToBoolean(v);
			return fallback;
		}

		bool Has(string key)
		{
			return args.ContainsKey(key) && args[key] != null;
		}

		Vector3 Axes(Vector3 current)
		{
			return new Vector3(GetFloat("x", current.x), GetFloat("y", current.y), GetFloat("z", current.z));
		}

		/// <summary>Reads the start values; false if the target lacks what the tween needs.</summary>
		internal bool Begin()
		{
			started = true;
			Transform tr = target.transform;
			switch (kind)
			{
				case TweenKind.Scale:
					fromV = tr.localScale;
					toV = Axes(fromV);
					break;
				case TweenKind.Move:
					fromV = isLocal ? tr.localPosition : tr.position;
					toV = Axes(fromV);
					break;
				case TweenKind.Rotate:
					fromV = isLocal ? tr.localEulerAngles : tr.eulerAngles;
					toV = Axes(fromV);
					break;
				case TweenKind.ShakeScale:
					fromV = tr.localScale;
					toV = new Vector3(GetFloat("x", 0f), GetFloat("y", 0f), GetFloat("z", 0f));
					break;
				case TweenKind.Color:
					if (GetBool("includechildren", true))
						renderers = target.GetComponentsInChildren<Renderer>(true);
					else
					{
						Renderer r = target.GetComponent<Renderer>();
						renderers = r != null ? new Renderer[] { r } : new Renderer[0];
					}
					fromColors = new Color[renderers.Length];
					toColors = new Color[renderers.Length];
					for (int i = 0; i < renderers.Length; i++)
					{
						Color c = renderers[i].material.color;
						fromColors[i] = c;
						Color to = c;
						object given;
						if (args.TryGetValue("color", out given) && given is Color)
							to = (Color)given;
						to = new Color(GetFloat("r", to.r), GetFloat("g", to.g), GetFloat("b", to.b), GetFloat("a", to.a));
						toColors[i] = to;
					}
					break;
				case TweenKind.Audio:
					source = target.GetComponent<AudioSource>();
					if (source == null)
					{
						Player.Log("[error] iTween.AudioTo: no AudioSource on " + target.name);
						return false;
					}
					hasVolume = Has("volume");
					hasPitch = Has("pitch");
					fromVolume = source.volume;
					toVolume = GetFloat("volume", fromVolume);
					fromPitch = source.pitch;
					toPitch = GetFloat("pitch", fromPitch);
					break;
			}
			return true;
		}

		/// <summary>Applies progress p in [0, 1).</summary>
		internal void Step(float p)
		{
			if (target == null)
				return;
			float f = iTween.Ease(ease, p);
			Transform tr = target.transform;
			switch (kind)
			{
				case TweenKind.Scale:
					tr.localScale = Lerp(fromV, toV, f);
					break;
				case TweenKind.Move:
					if (isLocal)
						tr.localPosition = Lerp(fromV, toV, f);
					else
						tr.position = Lerp(fromV, toV, f);
					break;
				case TweenKind.Rotate:
					Vector3 e = new Vector3(
						fromV.x + ShortDelta(fromV.x, toV.x) * f,
						fromV.y + ShortDelta(fromV.y, toV.y) * f,
						fromV.z + ShortDelta(fromV.z, toV.z) * f);
					if (isLocal)
						tr.localEulerAngles = e;
					else
						tr.eulerAngles = e;
					break;
				case TweenKind.ShakeScale:
					float left = 1f - p;
					tr.localScale = new Vector3(
						fromV.x + toV.x * left * Jitter(),
						fromV.y + toV.y * left * Jitter(),
						fromV.z + toV.z * left * Jitter());
					break;
				case TweenKind.Color:
					for (int i = 0; i < renderers.Length; i++)
					{
						if (renderers[i] == null)
							continue;
						Color a = fromColors[i], b = toColors[i];
						renderers[i].material.color = new Color(
							a.r + (b.r - a.r) * f, a.g + (b.g - a.g) * f, a.b + (b.b - a.b) * f, a.a + (b.a - a.a) * f);
					}
					break;
				case TweenKind.Audio:
					if (source == null)
						return;
					if (hasVolume)
						source.volume = fromVolume + (toVolume - fromVolume) * f;
					if (hasPitch)
						source.pitch = fromPitch + (toPitch - fromPitch) * f;
					break;
			}
		}

		/// <summary>Sets exactly the target values.</summary>
		internal void Finish()
		{
			if (target == null)
				return;
			Transform tr = target.transform;
			switch (kind)
			{
				case TweenKind.Scale:
					tr.localScale = toV;
					break;
				case TweenKind.Move:
					if (isLocal)
						tr.localPosition = toV;
					else
						tr.position = toV;
					break;
				case TweenKind.Rotate:
					if (isLocal)
						tr.localEulerAngles = toV;
					else
						tr.eulerAngles = toV;
					break;
				case TweenKind.ShakeScale:
					tr.localScale = fromV;
					break;
				case TweenKind.Color:
					for (int i = 0; i < renderers.Length; i++)
					{
						if (renderers[i] != null)
							renderers[i].material.color = toColors[i];
					}
					break;
				case TweenKind.Audio:
					if (source == null)
						return;
					if (hasVolume)
						source.volume = toVolume;
					if (hasPitch)
						source.pitch = toPitch;
					break;
			}
		}

		static Vector3 Lerp(Vector3 a, Vector3 b, float f)
		{
			return new Vector3(a.x + (b.x - a.x) * f, a.y + (b.y - a.y) * f, a.z + (b.z - a.z) * f);
		}

		/// <summary>Signed difference from a to b in degrees, the short way round (-180..180].</summary>
		static float ShortDelta(float a, float b)
		{
			float d = (b - a) % 360f;
			if (d > 180f)
				d -= 360f;
			else if (d <= -180f)
				d += 360f;
			return d;
		}

		float Jitter()
		{
			return (float)(shakeRandom.NextDouble() * 2.0 - 1.0);
		}
	}
}
