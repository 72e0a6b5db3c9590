// Stand-in for the LeanTween tweening library: linear tweens of position, scale, rotation, alpha
// and plain values over scaled game time, with completion callbacks and ping-pong loops.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LTDescr
{
	internal GameObject target;
	internal Action<float> apply;
	internal float duration, elapsed;
	internal bool pingPong, forward = true;
	internal Action onComplete;
	internal float valueFrom, valueTo = 1;
	Action<float> onUpdate;

	public LTDescr setOnComplete(Action action) { onComplete = action; return this; }
	public LTDescr setOnUpdate(Action<float> action) { onUpdate = action; return this; }
	public LTDescr setLoopPingPong() { pingPong = true; return this; }

	/// <summary>Advances the tween; true once it has ended.</summary>
	internal bool advance(float delta)
	{
		elapsed += delta;
		float t = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
		float progress = forward ? t : 1 - t;
		apply(progress);
		onUpdate?.Invoke(valueFrom + (valueTo - valueFrom) * progress);
		if (t < 1) return false;
		if (!pingPong) return true;
		forward = !forward;
		elapsed = 0;
		return false;
	}
}

public static class LeanTween
{
	internal static readonly List<LTDescr> tweens = new List<LTDescr>();

	static LTDescr add(GameObject target, float time, Action<float> apply)
	{
		LTDescr tween = new LTDescr { target = target, duration = time, apply = apply };
		tweens.Add(tween);
		return tween;
	}

	static LTDescr vector(GameObject target, Vector3 from, Vector3 to, float time, Action<Vector3> set)
	{
		return add(target, time, t => set(Vector3.Lerp(from, to, t)));
	}

	public static LTDescr move(GameObject target, Vector3 to, float time)
	{
		return vector(target, target.transform.position, to, time, v => target.transform.position = v);
	}

	public static LTDescr scale(GameObject target, Vector3 to, float time)
	{
		return vector(target, target.transform.localScale, to, time, v => target.transform.localScale = v);
	}

	public static LTDescr rotate(GameObject target, Vector3 to, float time)
	{
		return vector(target, target.transform.eulerAngles, to, time, v => target.transform.eulerAngles = v);
	}

	public static LTDescr rotateLocal(GameObject target, Vector3 to, float time)
	{
		return vector(target, target.transform.localEulerAngles, to, time, v => target.transform.localEulerAngles = v);
	}

	public static LTDescr alpha(RectTransform target, float to, float time)
	{
		Graphic graphic = target.GetComponent<Graphic>();
		float from = graphic == null ? 1 : graphic.color.a;
		return add(target.gameObject, time, t =>
		{
			if (graphic != null) graphic.color.a = from + (to - from) * t;
		});
	}

	public static LTDescr value(float from, float to, float time)
	{
		LTDescr tween = add(null, time, t => { });
		tween.valueFrom = from;
		tween.valueTo = to;
		return tween;
	}

	public static void cancel(GameObject target)
	{
		tweens.RemoveAll(t => t.target == target && !(t.target is null));
	}

	/// <summary>Called by the stand-in's frame loop with the scaled frame time.</summary>
	internal static void update(float delta)
	{
		// Tweens here always advance after every Update and coroutine of the frame, while
		// LeanTween advances them in its own component's Update, among the other scripts.
		foreach (LTDescr tween in tweens.ToArray())
		{
			if (!tweens.Contains(tween)) continue;
			if (!(tween.target is null) && tween.target.destroyed)
			{
				tweens.Remove(tween);
				continue;
			}
			if (tween.advance(delta))
			{
				tweens.Remove(tween);
				if (tween.onComplete != null) Engine.guard(tween.onComplete);
			}
		}
	}
}
