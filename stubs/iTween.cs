// Stand-in for the iTween library: MoveTo, ScaleTo and RotateTo on the keys the scripts pass, pingPong
// loops, Pause, Resume and Stop. Each tween is an iTween component on the tweened object. Every ease
// type moves linearly here; no step's result depends on the curve.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeOutSine,
		easeOutBounce,
		easeInOutBounce,
		easeOutBack,
		easeInOutBack,
		easeInOutElastic
	}

	public enum LoopType
	{
		pingPong
	}

	private string kind;

	private Hashtable args;

	private float elapsed;

	private float time;

	private bool paused;

	private bool begun;

	private Vector3 from;

	private Vector3 to;

	/// <summary>
	/// Keys ignore case: the scripts write both "easetype" and "easeType".
	/// </summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, "move", args);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, "scale", args);
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Launch(target, "rotate", args);
	}

	public static void Pause(GameObject target)
	{
		foreach (iTween tween in Tweens(target))
		{
			tween.paused = true;
		}
	}

	public static void Resume(GameObject target)
	{
		foreach (iTween tween in Tweens(target))
		{
			tween.paused = false;
		}
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in Tweens(target))
		{
			Destroy(tween);
		}
	}

	private static List<iTween> Tweens(GameObject target)
	{
		return target.components.OfType<iTween>().ToList();
	}

	// A new tween of a kind replaces the one of that kind already on the object.
	private static void Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (iTween tween in Tweens(target).Where(t => t.kind == kind))
		{
			Destroy(tween);
		}
		iTween added = target.AddComponent<iTween>();
		added.kind = kind;
		added.args = args;
	}

	private Vector3 value
	{
		get
		{
			if (kind == "scale")
				return transform.localScale;
			if (kind == "rotate")
				return transform.localEulerAngles;
			return true.Equals(args["islocal"]) ? transform.localPosition : transform.position;
		}
		set
		{
			if (kind == "scale")
				transform.localScale = value;
			else if (kind == "rotate")
				transform.localEulerAngles = value;
			else if (true.Equals(args["islocal"]))
				transform.localPosition = value;
			else
				transform.position = value;
		}
	}

	// Only the axes given change.
	private float axis(string key, float current)
	{
		return args[key] == null ? current : Convert.ToSingle(args[key]);
	}

	private void Update()
	{
		if (paused)
			return;
		elapsed += Time.deltaTime;
		float delay = Convert.ToSingle(args["delay"]);
		if (elapsed < delay)
			return;
		if (!begun)
		{
			begun = true;
			from = value;
			to = new Vector3(axis("x", from.x), axis("y", from.y), axis("z", from.z));
			time = args["speed"] != null ? Vector3.Distance(from, to) / Convert.ToSingle(args["speed"]) : args["time"] != null ? Convert.ToSingle(args["time"]) : 1f;
		}
		float t = time > 0f ? Math.Min((elapsed - delay) / time, 1f) : 1f;
		value = from + (to - from) * t;
		if (t < 1f)
			return;
		if (args["looptype"] != null)
		{
			// pingPong: back and forth for ever.
			Vector3 end = to;
			to = from;
			from = end;
			elapsed = delay;
			return;
		}
		Destroy(this);
		string oncomplete = args["oncomplete"] as string;
		if (!string.IsNullOrEmpty(oncomplete))
			((GameObject)(args["oncompletetarget"] ?? gameObject)).SendMessage(oncomplete, args["oncompleteparams"]);
	}
}
