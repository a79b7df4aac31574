// Stand-in for the iTween tweening library: MoveTo, MoveFrom, ScaleTo and Stop, run over the host's
// frames as a component on the moved object. At the end the exact target is set and "oncomplete" is
// sent by name (with "oncompleteparams") to "oncompletetarget" or the moved object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutCubic, easeInOutExpo, easeOutElastic }

	private bool scaling;
	private bool local;
	private Vector3 from;
	private Vector3 to;
	private float duration;
	private float elapsed;
	private EaseType ease;
	private Hashtable args;
	private bool stopped;

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, false, false); }

	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, false, true); }

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, true, false); }

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>()) tween.Finish();
	}

	private static void Launch(GameObject target, Hashtable args, bool scaling, bool reverse)
	{
		foreach (iTween running in target.GetComponents<iTween>())
		{
			if (running.scaling == scaling) running.Finish();
		}
		iTween tween = target.AddComponent<iTween>();
		tween.scaling = scaling;
		tween.local = args.ContainsKey("islocal") && (bool)args["islocal"];
		tween.args = args;
		// Without "time" the tween lasts one second as in iTween, but keys such as "delay" and
		// "looptype" are ignored here.
		tween.duration = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		// Without "easetype" the motion is linear here, where iTween defaults to easeOutExpo.
		tween.ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
		Vector3 current = tween.Value;
		Vector3 goal = current;
		if (args.ContainsKey(scaling ? "scale" : "position")) goal = (Vector3)args[scaling ? "scale" : "position"];
		// Only "x" overrides a single axis; iTween also reads "y" and "z", which have no effect
		// here.
		if (args.ContainsKey("x")) goal.x = Convert.ToSingle(args["x"]);
		tween.from = reverse ? goal : current;
		tween.to = reverse ? current : goal;
		tween.Value = tween.from;
	}

	private Vector3 Value
	{
		get { return scaling ? transform.localScale : (local ? transform.localPosition : transform.position); }
		set
		{
			if (scaling) transform.localScale = value;
			else if (local) transform.localPosition = value;
			else transform.position = value;
		}
	}

	private void Update()
	{
		if (stopped) return;
		elapsed += Time.deltaTime;
		float t = duration <= 0f ? 1f : Math.Min(1f, elapsed / duration);
		if (t < 1f)
		{
			Value = from + (to - from) * Ease(ease, t);
			return;
		}
		Value = to;
		Finish();
		if (!args.ContainsKey("oncomplete")) return;
		GameObject callbackTarget = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
		if (args.ContainsKey("oncompleteparams"))
			callbackTarget.SendMessage((string)args["oncomplete"], args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
		else
			callbackTarget.SendMessage((string)args["oncomplete"], SendMessageOptions.DontRequireReceiver);
	}

	private void Finish()
	{
		stopped = true;
		Destroy(this);
	}

	private static float Ease(EaseType type, float t)
	{
		switch (type)
		{
			case EaseType.easeOutCubic:
				return 1f - (float)Math.Pow(1f - t, 3);
			case EaseType.easeInOutExpo:
				if (t <= 0f || t >= 1f) return t;
				return t < 0.5f ? (float)Math.Pow(2, 20 * t - 10) / 2f : (2f - (float)Math.Pow(2, -20 * t + 10)) / 2f;
			case EaseType.easeOutElastic:
				if (t <= 0f || t >= 1f) return t;
				return (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * (2 * Math.PI / 3)) + 1);
		}
		return t;
	}
}
