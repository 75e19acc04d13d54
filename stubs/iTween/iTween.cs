// Stand-in for iTween (Pixelplacement): own code written from the game's calls. Real tweens run frame by frame by iTweenRunner.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Starts tweens on a GameObject. Each tween is run by the iTweenRunner component on the target,
/// one step per Update using Time.deltaTime. Keys are case-insensitive; numbers may be int, float or
/// double.
/// </summary>
public static class iTween
{
	public enum EaseType
	{
		easeInQuad,
		easeOutQuad,
		easeInOutQuad,
		easeInCubic,
		easeOutCubic,
		easeInOutCubic,
		easeInQuart,
		easeOutQuart,
		easeInOutQuart,
		easeInQuint,
		easeOutQuint,
		easeInOutQuint,
		easeInSine,
		easeOutSine,
		easeInOutSine,
		easeInExpo,
		easeOutExpo,
		easeInOutExpo,
		easeInCirc,
		easeOutCirc,
		easeInOutCirc,
		linear,
		spring,
		easeInBounce,
		easeOutBounce,
		easeInOutBounce,
		easeInBack,
		easeOutBack,
		easeInOutBack,
		easeInElastic,
		easeOutElastic,
		easeInOutElastic
	}

	/// <summary>Builds the argument table from key, value pairs.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		if (args == null)
			return table;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] != null)
				table[args[i].ToString()] = args[i + 1];
		}
		return table;
	}

	/// <summary>Local scale to the given x / y / z.</summary>
	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, TweenKind.Scale, args);
	}

	/// <summary>Position (world, or local with "islocal") to the given x / y / z.</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, TweenKind.Move, args);
	}

	/// <summary>Euler angles (world, or local with "islocal") to the given x / y / z, the short way round.</summary>
	public static void RotateTo(GameObject target, Hashtable args)
	{
		Launch(target, TweenKind.Rotate, args);
	}

	/// <summary>Material colour ("color", "r", "g", "b", "a") of the target's renderer, and its children's unless "includeChildren" is false.</summary>
	public static void ColorTo(GameObject target, Hashtable args)
	{
		Launch(target, TweenKind.Color, args);
	}

	/// <summary>"volume" / "pitch" of the target's AudioSource.</summary>
	public static void AudioTo(GameObject target, Hashtable args)
	{
		Launch(target, TweenKind.Audio, args);
	}

	/// <summary>Shakes the local scale by x / y / z, the shake dying away to the original scale.</summary>
	public static void ShakeScale(GameObject target, Hashtable args)
	{
		Launch(target, TweenKind.ShakeScale, args);
	}

	/// <summary>Removes every tween on the target.</summary>
	public static void Stop(GameObject target)
	{
		if (target == null)
			return;
		iTweenRunner runner = target.GetComponent<iTweenRunner>();
		if (runner != null)
			runner.StopAll();
	}

	static void Launch(GameObject target, TweenKind kind, Hashtable args)
	{
		if (target == null)
			return;
		iTweenRunner runner = target.GetComponent<iTweenRunner>();
		if (runner == null)
			runner = target.AddComponent<iTweenRunner>();
		runner.Add(new iTweenRunner.Tween(target, kind, args));
	}

	/// <summary>Easing factor for progress t in [0, 1] (0 at the start, 1 at the end; may overshoot).</summary>
	public static float Ease(EaseType type, float t)
	{
		const float c1 = 1.70158f;
		const float c2 = c1 * 1.525f;
		const float c3 = c1 + 1f;
		double pi = Math.PI;
		switch (type)
		{
			case EaseType.linear: return t;
			case EaseType.easeInQuad: return t * t;
			case EaseType.easeOutQuad: return 1f - (1f - t) * (1f - t);
			case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : 1f - Pow(-2f * t + 2f, 2) / 2f;
			case EaseType.easeInCubic: return t * t * t;
			case EaseType.easeOutCubic: return 1f - Pow(1f - t, 3);
			case EaseType.easeInOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - Pow(-2f * t + 2f, 3) / 2f;
			case EaseType.easeInQuart: return Pow(t, 4);
			case EaseType.easeOutQuart: return 1f - Pow(1f - t, 4);
			case EaseType.easeInOutQuart: return t < 0.5f ? 8f * Pow(t, 4) : 1f - Pow(-2f * t + 2f, 4) / 2f;
			case EaseType.easeInQuint: return Pow(t, 5);
			case EaseType.easeOutQuint: return 1f - Pow(1f - t, 5);
			case EaseType.easeInOutQuint: return t < 0.5f ? 16f * Pow(t, 5) : 1f - Pow(-2f * t + 2f, 5) / 2f;
			case EaseType.easeInSine: return (float)(1 - Math.Cos(t * pi / 2));
			case EaseType.easeOutSine: return (float)Math.Sin(t * pi / 2);
			case EaseType.easeInOutSine: return (float)(-(Math.Cos(pi * t) - 1) / 2);
			case EaseType.easeInExpo: return t <= 0f ? 0f : (float)Math.Pow(2, 10 * t - 10);
			case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
			case EaseType.easeInOutExpo:
				if (t <= 0f) return 0f;
				if (t >= 1f) return 1f;
				return t < 0.5f ? (float)Math.Pow(2, 20 * t - 10) / 2f : (2f - (float)Math.Pow(2, -20 * t + 10)) / 2f;
			case EaseType.easeInCirc: return 1f - (float)Math.Sqrt(1 - t * t);
			case EaseType.easeOutCirc: return (float)Math.Sqrt(1 - (t - 1) * (t - 1));
			case EaseType.easeInOutCirc:
				return t < 0.5f
					? (1f - (float)Math.Sqrt(1 - 4 * t * t)) / 2f
					: ((float)Math.Sqrt(1 - Pow(-2f * t + 2f, 2)) + 1f) / 2f;
			case EaseType.spring:
				return (float)((Math.Sin(t * pi * (0.2 + 2.5 * t * t * t)) * Math.Pow(1 - t, 2.2) + t) * (1 + 1.2 * (1 - t)));
			case EaseType.easeOutBounce: return OutBounce(t);
			case EaseType.easeInBounce: return 1f - OutBounce(1f - t);
			case EaseType.easeInOutBounce:
				return t < 0.5f ? (1f - OutBounce(1f - 2f * t)) / 2f : (1f + OutBounce(2f * t - 1f)) / 2f;
			case EaseType.easeInBack: return c3 * t * t * t - c1 * t * t;
			case EaseType.easeOutBack: return 1f + c3 * Pow(t - 1f, 3) + c1 * Pow(t - 1f, 2);
			case EaseType.easeInOutBack:
				return t < 0.5f
					? (Pow(2f * t, 2) * ((c2 + 1f) * 2f * t - c2)) / 2f
					: (Pow(2f * t - 2f, 2) * ((c2 + 1f) * (t * 2f - 2f) + c2) + 2f) / 2f;
			case EaseType.easeInElastic:
				if (t <= 0f) return 0f;
				if (t >= 1f) return 1f;
				return (float)(-Math.Pow(2, 10 * t - 10) * Math.Sin((t * 10 - 10.75) * (2 * pi / 3)));
			case EaseType.easeOutElastic:
				if (t <= 0f) return 0f;
				if (t >= 1f) return 1f;
				return (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * (2 * pi / 3)) + 1);
			case EaseType.easeInOutElastic:
				if (t <= 0f) return 0f;
				if (t >= 1f) return 1f;
				double c5 = 2 * pi / 4.5;
				return t < 0.5f
					? (float)(-(Math.Pow(2, 20 * t - 10) * Math.Sin((20 * t - 11.125) * c5)) / 2)
					: (float)(Math.Pow(2, -20 * t + 10) * Math.Sin((20 * t - 11.125) * c5) / 2 + 1);
		}
		return t;
	}

	static float Pow(float x, int n)
	{
		float r = 1f;
		for (int i = 0; i < n; i++)
			r *= x;
		return r;
	}

	static float OutBounce(float t)
	{
		const float n1 = 7.5625f;
		const float d1 = 2.75f;
		if (t < 1f / d1)
			return n1 * t * t;
		if (t < 2f / d1)
		{
			t -= 1.5f / d1;
			return n1 * t * t + 0.75f;
		}
		if (t < 2.5f / d1)
		{
			t -= 2.25f / d1;
			return n1 * t * t + 0.9375f;
		}
		t -= 2.625f / d1;
		return n1 * t * t + 0.984375f;
	}
}

/// <summary>The kinds of tween; a new tween replaces a running one of the same kind on the same object.</summary>
internal enum TweenKind
{
	Scale,
	Move,
	Rotate,
	Color,
	Audio,
	ShakeScale
}
