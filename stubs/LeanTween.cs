// Replacement for LeanTween, a tweening library that no registry here serves, not its code: move alone, run
// by a hidden script on the moved object, so that it stops when the object is destroyed.
using System;
using UnityEngine;

/// <summary>
/// LeanTween has many more ease types than these two.
/// </summary>
public enum LeanTweenType { linear, easeInOutSine }

public static class LeanTween {
	public static LTDescr move (GameObject gameObject, Vector3 to, float time) {
		LTDescr tween = gameObject.AddComponent<LTDescr> ();
		tween.from = gameObject.transform.position;
		tween.to = to;
		tween.time = time;
		return tween;
	}
}

public class LTDescr : MonoBehaviour {
	internal Vector3 from, to;
	internal float time;
	float elapsed;
	LeanTweenType ease;
	Action<object> onComplete;

	public LTDescr setEase (LeanTweenType ease) {
		this.ease = ease;
		return this;
	}

	public LTDescr setOnComplete (Action<object> onComplete) {
		this.onComplete = onComplete;
		return this;
	}

	void Update () {
		elapsed += Time.deltaTime;
		float t = MathF.Min (elapsed / time, 1);
		if (ease == LeanTweenType.easeInOutSine) { t = (1 - MathF.Cos (MathF.PI * t)) / 2; }
		transform.position = from + (to - from) * t;
		if (elapsed >= time) {
			gameObject.components.Remove (this);
			onComplete?.Invoke (null);
		}
	}
}
