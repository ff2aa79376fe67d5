// Stand-in for the iTween tweening library: tweens over game time and calls back by SendMessage.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	enum Kind { Move, Scale, Value }

	Kind kind;
	Hashtable args;
	float time, delay, elapsed;
	bool started;
	Vector3 from3, to3;
	float fromF, toF;

	public static Hashtable Hash() { return new Hashtable(); }

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Value); }

	static void Launch(GameObject target, Hashtable args, Kind kind)
	{
		// keys are case-insensitive: keep a lower-cased copy
		Hashtable a = new Hashtable();
		foreach (DictionaryEntry e in args) a[((string)e.Key).ToLowerInvariant()] = e.Value;
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = a;
		// Without a time, the tween here ends on its first frame after the delay; iTween's own
		// default time is one second.
		tween.time = a.ContainsKey("time") ? Convert.ToSingle(a["time"]) : 0f;
		tween.delay = a.ContainsKey("delay") ? Convert.ToSingle(a["delay"]) : 0f;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!started) Begin();
		float p = time <= 0f ? 1f : Mathf.Min((elapsed - delay) / time, 1f);
		Apply(p >= 1f ? 1f : Ease(p));
		if (p < 1f) return;
		if (!string.IsNullOrEmpty(args["oncomplete"] as string))
		{
			GameObject target = args["oncompletetarget"] as GameObject;
			if (target == null) target = gameObject;
			if (args.ContainsKey("oncompleteparams")) target.SendMessage((string)args["oncomplete"], args["oncompleteparams"]);
			else target.SendMessage((string)args["oncomplete"]);
		}
		Destroy(this);
	}

	// start values are taken when the delay is over
	void Begin()
	{
		started = true;
		if (kind == Kind.Value)
		{
			fromF = Convert.ToSingle(args["from"]);
			toF = Convert.ToSingle(args["to"]);
			return;
		}
		from3 = kind == Kind.Move ? transform.position : transform.localScale;
		to3 = new Vector3(Axis("x", from3.x), Axis("y", from3.y), Axis("z", from3.z));
	}

	float Axis(string key, float current) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : current; }

	// e is the eased progress; at 1 the exact end value is set
	void Apply(float e)
	{
		if (kind == Kind.Value)
		{
			float v = e >= 1f ? toF : fromF + (toF - fromF) * e;
			if (!args.ContainsKey("onupdate")) return;
			GameObject target = args["onupdatetarget"] as GameObject;
			if (target == null) target = gameObject;
			target.SendMessage((string)args["onupdate"], v);
			return;
		}
		// only the given axes are written: a missing axis keeps its current value
		Vector3 v3 = e >= 1f ? to3 : from3 + (to3 - from3) * e;
		Vector3 now = kind == Kind.Move ? transform.position : transform.localScale;
		if (args.ContainsKey("x")) now.x = v3.x;
		if (args.ContainsKey("y")) now.y = v3.y;
		if (args.ContainsKey("z")) now.z = v3.z;
		if (kind == Kind.Move) transform.position = now;
		else transform.localScale = now;
	}

	float Ease(float p)
	{
		switch ((args["easetype"] as string ?? "").ToLowerInvariant())
		{
			case "easeinquad": return p * p;
			case "easeoutquad": return 1f - (1f - p) * (1f - p);
			case "easeinoutcubic": return p < 0.5f ? 4f * p * p * p : 1f - (2f - 2f * p) * (2f - 2f * p) * (2f - 2f * p) / 2f;
			// Only three curves are known here, and any other name, or none, runs linearly; iTween
			// has many more curves and uses easeOutExpo when none is given.
			default: return p;
		}
	}
}
