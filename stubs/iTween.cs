// STAND-IN for the iTween tween library, not iTween: MoveTo, ScaleTo, RotateTo, Stop and Hash as
// the scripts call them, written for this repository. Keys are read without regard to case; a
// running tween is an iTween component on its object, and a new tween of the same kind replaces it
// (the same tween asked for again while it runs is dropped).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, spring, easeOutQuad, easeOutSine, easeOutBack, easeOutBounce, easeOutElastic }
	public enum LoopType { none, loop, pingPong }

	string kind;
	Hashtable args;
	Vector3 from, to;
	float duration, elapsed;
	bool begun, done, back;

	public static Hashtable Hash(params object[] pairs)
	{
		Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < pairs.Length; i += 2) h[pairs[i]] = pairs[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }

	public static void Stop(GameObject target)
	{
		foreach (iTween t in target.GetComponents<iTween>()) t.End();
	}

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (iTween t in target.GetComponents<iTween>()) if (t.kind == kind && !t.done && Same(t.args, args)) return;
		foreach (iTween t in target.GetComponents<iTween>()) if (t.kind == kind) t.End();
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
	}

	static bool Same(Hashtable a, Hashtable b)
	{
		if (a.Count != b.Count) return false;
		foreach (DictionaryEntry e in a) if (!b.ContainsKey(e.Key) || !object.Equals(e.Value, b[e.Key])) return false;
		return true;
	}

	static float Number(object value) { return Convert.ToSingle(value); }
	bool Local { get { return args["islocal"] is bool && (bool)args["islocal"]; } }

	Vector3 Value
	{
		get
		{
			if (kind == "scale") return transform.localScale;
			if (kind == "move") return Local ? transform.localPosition : transform.position;
			return (Local ? transform.localRotation : transform.rotation).eulerAngles;
		}
		set
		{
			if (kind == "scale") transform.localScale = value;
			else if (kind == "move" && Local) transform.localPosition = value;
			else if (kind == "move") transform.position = value;
			else if (Local) transform.localRotation = Quaternion.Euler(value.x, value.y, value.z);
			else transform.rotation = Quaternion.Euler(value.x, value.y, value.z);
		}
	}

	// From where the object is when the delay ends, straight to the target: a rotation goes the
	// long way to an angle past 360 degrees.
	void Begin()
	{
		begun = true;
		from = to = Value;
		if (args["position"] is Vector3) to = (Vector3)args["position"];
		string[] axes = { "x", "y", "z" };
		for (int i = 0; i < 3; i++) if (args.ContainsKey(axes[i])) to[i] = Number(args[axes[i]]);
		float distance = (to - from).magnitude;
		duration = args.ContainsKey("time") ? Number(args["time"]) : args.ContainsKey("speed") ? distance / Number(args["speed"]) : 1f;
	}

	void Update()
	{
		if (done) return;
		elapsed += Time.deltaTime;
		if (!begun)
		{
			float delay = args.ContainsKey("delay") ? Number(args["delay"]) : 0f;
			if (elapsed < delay) return;
			elapsed -= delay;
			Begin();
		}
		float k = duration <= 0 ? 1 : Mathf.Clamp01(elapsed / duration);
		float e = Ease(args["easetype"] is EaseType ? (EaseType)args["easetype"] : EaseType.linear, k);
		Value = back ? to + (from - to) * e : from + (to - from) * e;
		if (k < 1) return;
		LoopType loop = args["looptype"] is LoopType ? (LoopType)args["looptype"] : LoopType.none;
		if (loop == LoopType.none)
		{
			End();
			string message = args["oncomplete"] as string;
			GameObject target = args["oncompletetarget"] as GameObject ?? gameObject;
			if (!string.IsNullOrEmpty(message) && target) Host.Send(target, message, args["oncompleteparams"], false);
			return;
		}
		elapsed = 0;
		if (loop == LoopType.pingPong) back = !back;
	}

	void End()
	{
		done = true;
		Destroy(this);
	}

	// Each curve runs from 0 at k = 0 to 1 at k = 1.
	static float Ease(EaseType type, float k)
	{
		float rest = 1 - k;
		switch (type)
		{
			case EaseType.easeOutQuad: return 1 - rest * rest;
			case EaseType.easeOutSine: return (float)Math.Sin(k * Math.PI / 2);
			case EaseType.easeOutBack: return 1 - rest * rest * (1 - 2.7f * k);
			case EaseType.easeOutBounce: return 1 - Math.Abs((float)Math.Cos(k * Math.PI * 1.5)) * rest * rest;
			case EaseType.easeOutElastic: return 1 - (float)Math.Cos(k * Math.PI * 3) * rest * rest * rest;
			case EaseType.spring: return 1 - (float)Math.Cos(k * Math.PI * 2.5) * rest * rest;
			default: return k;
		}
	}
}
