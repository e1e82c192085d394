// Stands in for iTween: each call adds an iTween component to the object that moves, scales, punches
// or shakes it over the simulated frames (eases are not applied: values move linearly), then sends
// "oncomplete" by SendMessage to "oncompletetarget" (the object itself by default) and removes itself.
// A new tween of the same kind on an object stops the one running there, as in iTween.
using System;
using System.Collections;
using UnityEngine;

public partial class iTween : UnityEngine.MonoBehaviour
{
	public enum EaseType { easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic, easeInQuart, easeOutQuart, easeInOutQuart, easeInQuint, easeOutQuint, easeInOutQuint, easeInSine, easeOutSine, easeInOutSine, easeInExpo, easeOutExpo, easeInOutExpo, easeInCirc, easeOutCirc, easeInOutCirc, linear, spring, easeInBounce, easeOutBounce, easeInOutBounce, easeInBack, easeOutBack, easeInOutBack, easeInElastic, easeOutElastic, easeInOutElastic, punch }
	public enum LoopType { none, loop, pingPong }

	enum Kind { MoveTo, MoveBy, ScaleTo, PunchScale, PunchRotation, ShakePosition, ShakeRotation }

	Kind kind;
	Hashtable args;
	float time, delay, elapsed;
	bool local, running;
	LoopType loop;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable(args.Length / 2);
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.MoveTo, args); }
	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
	public static void MoveBy(GameObject target, Vector3 amount, float time) { Launch(target, Kind.MoveBy, Hash("amount", amount, "time", time)); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.ScaleTo, args); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, Kind.PunchScale, args); }
	public static void PunchScale(GameObject target, Vector3 amount, float time) { PunchScale(target, Hash("amount", amount, "time", time)); }
	public static void PunchRotation(GameObject target, Vector3 amount, float time) { Launch(target, Kind.PunchRotation, Hash("amount", amount, "time", time)); }
	public static void ShakePosition(GameObject target, Vector3 amount, float time) { Launch(target, Kind.ShakePosition, Hash("amount", amount, "time", time)); }
	public static void ShakeRotation(GameObject target, Hashtable args) { Launch(target, Kind.ShakeRotation, args); }

	/// <summary>Stops every tween on the object, without their oncomplete.</summary>
	public static void Stop(GameObject target)
	{
		foreach (iTween t in target.GetComponents<iTween>()) t.Finish(false);
	}

	static void Launch(GameObject target, Kind kind, Hashtable args)
	{
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = args;
		// Only time, delay, islocal and looptype are read here. iTween's speed, easetype,
		// ignoretimescale, onstart and onupdate arguments have no effect in this stub, and time
		// always comes from Time.deltaTime.
		t.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		t.delay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0f;
		t.local = args.ContainsKey("islocal") && (bool)args["islocal"];
		t.loop = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
	}

	Vector3 Current
	{
		get
		{
			switch (kind)
			{
				case Kind.MoveTo: case Kind.MoveBy: case Kind.ShakePosition: return local || kind != Kind.MoveTo ? transform.localPosition : transform.position;
				case Kind.ScaleTo: case Kind.PunchScale: return transform.localScale;
				default: return transform.localEulerAngles;
			}
		}
		set
		{
			switch (kind)
			{
				case Kind.MoveTo: case Kind.MoveBy: case Kind.ShakePosition:
					if (local || kind != Kind.MoveTo) transform.localPosition = value; else transform.position = value;
					break;
				case Kind.ScaleTo: case Kind.PunchScale: transform.localScale = value; break;
				default: transform.localEulerAngles = value; break;
			}
		}
	}

	/// <summary>The end value: the given vector, or the given x/y/z over the start value.</summary>
	Vector3 Goal(string key)
	{
		if (args.ContainsKey(key)) return (Vector3)args[key];
		return new Vector3(Axis("x", from.x), Axis("y", from.y), Axis("z", from.z));
	}

	float Axis(string key, float otherwise) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise; }

	void Begin()
	{
		running = true;
		foreach (iTween other in GetComponents<iTween>())
			if (other != this && other.running && other.kind == kind) other.Finish(false);
		from = Current;
		switch (kind)
		{
			case Kind.MoveTo: to = Goal("position"); break;
			case Kind.ScaleTo: to = Goal("scale"); break;
			case Kind.MoveBy: to = from + (Vector3)args["amount"]; break;
			default: to = args.ContainsKey("amount") ? (Vector3)args["amount"] : new Vector3(Axis("x", 0), Axis("y", 0), Axis("z", 0)); break;
		}
	}

	void Apply(float t)
	{
		switch (kind)
		{
			case Kind.MoveTo: case Kind.MoveBy: case Kind.ScaleTo: Current = Vector3.Lerp(from, to, t); break;
			case Kind.PunchScale: case Kind.PunchRotation: Current = from + to * (Mathf.Sin(t * Mathf.PI) * (1f - t)); break;
			default:
				Current = t >= 1f ? from : from + to * (Mathf.Sin(t * 40f) * (1f - t));
				break;
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!running) Begin();
		float t = time <= 0f ? 1f : (elapsed - delay) / time;
		if (loop == LoopType.none)
		{
			Apply(Mathf.Clamp01(t));
			if (t >= 1f) Finish(true);
			return;
		}
		float phase = t % 1f;
		Apply(loop == LoopType.pingPong && ((int)t) % 2 == 1 ? 1f - phase : phase);
	}

	void Finish(bool complete)
	{
		running = false;
		Destroy(this);
		enabled = false;
		if (!complete || !args.ContainsKey("oncomplete")) return;
		GameObject target = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
		target.SendMessage((string)args["oncomplete"], args.ContainsKey("oncompleteparams") ? args["oncompleteparams"] : null, SendMessageOptions.DontRequireReceiver);
	}
}
