// Stand-in for the iTween animation library: a component on the animated object that runs its tween
// each frame (ValueTo, MoveTo, ScaleTo, PunchRotation), calls "onupdate"/"oncomplete" by SendMessage,
// and removes itself when done. Count, Stop and StopByName work on those components.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public partial class iTween : MonoBehaviour
{
	/// <summary>
	/// An odd number of arguments drops the last one in this stub, where iTween's Hash logs an
	/// error and returns null. This stub also turns ints and doubles into floats and lower-cases
	/// the keys in Hash, which iTween does later, when the tween is launched.
	/// </summary>
	public enum EaseType { easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic, easeInExpo, easeOutExpo, easeInOutExpo, linear, spring, punch }
	public enum LoopType { none, loop, pingPong }

	enum Kind { Value, Move, Scale, PunchRotation }
	Kind kind;
	Hashtable args;
	string tweenName;
	float time = 1f, delay, elapsed;
	EaseType ease = EaseType.easeOutExpo;
	LoopType loop = LoopType.none;
	bool stopped, reverse, isLocal;
	object from, to;
	Vector3 start, target;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			object v = args[i + 1];
			if (v is int n) v = (float)n;          // iTween only works with floats
			else if (v is double d) v = (float)d;
			h[((string)args[i]).ToLowerInvariant()] = v;
		}
		return h;
	}

	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Value); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }
	public static void PunchRotation(GameObject target, Vector3 amount, float time) { Launch(target, Hash("amount", amount, "time", time), Kind.PunchRotation); }

	static void Launch(GameObject target, Hashtable args, Kind kind)
	{
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = args;
		t.tweenName = args["name"] as string;
		if (args["time"] is float tm) t.time = tm;
		if (args["delay"] is float dl) t.delay = dl;
		if (args["easetype"] is EaseType e) t.ease = e;
		else if (args["easetype"] is string es) t.ease = (EaseType)Enum.Parse(typeof(EaseType), es);
		if (args["looptype"] is LoopType l) t.loop = l;
		if (args["islocal"] is bool il) t.isLocal = il;
		if (kind == Kind.PunchRotation) t.ease = EaseType.punch;
	}

	public static int Count(GameObject target) { return target.GetComponents<iTween>().Count(t => !t.stopped); }
	public static void Stop(GameObject target) { foreach (iTween t in target.GetComponents<iTween>()) t.Dispose(); }
	public static void StopByName(GameObject target, string name) { foreach (iTween t in target.GetComponents<iTween>().Where(x => x.tweenName == name)) t.Dispose(); }

	void Dispose() { stopped = true; Destroy(this); }

	void Begin()
	{
		switch (kind)
		{
			case Kind.Value: from = args["from"]; to = args["to"]; break;
			case Kind.Move: start = isLocal ? transform.localPosition : transform.position; target = args["position"] is Transform pt ? pt.position : (Vector3)args["position"]; break;
			case Kind.Scale: start = transform.localScale; target = (Vector3)args["scale"]; break;
			case Kind.PunchRotation: start = transform.localEulerAngles; target = (Vector3)args["amount"]; break;
		}
	}

	bool begun;
	void Update()
	{
		if (stopped) return;
		if (delay > 0) { delay -= Time.deltaTime; return; }
		if (!begun) { begun = true; Begin(); }
		elapsed += Time.deltaTime;
		float p = Mathf.Clamp01(elapsed / Mathf.Max(time, 1e-5f));
		Apply(Ease(reverse ? 1f - p : p));
		if (p < 1f) return;
		if (loop == LoopType.loop) { elapsed = 0; return; }
		if (loop == LoopType.pingPong) { elapsed = 0; reverse = !reverse; return; }
		Callback("oncomplete", null);
		Dispose();
	}

	void Apply(float e)
	{
		switch (kind)
		{
			case Kind.Value:
				object v = from is float f ? (object)Mathf.LerpUnclamped(f, (float)to, e)
					: from is Vector3 a ? (object)Vector3.LerpUnclamped(a, (Vector3)to, e)
					: from is Vector2 b ? (object)(Vector2)Vector3.LerpUnclamped(b, (Vector2)to, e)
					: from is Color c ? (object)(c + ((Color)to + c * -1f) * e) : to;
				Callback("onupdate", v);
				break;
			case Kind.Move:
				Vector3 pos = Vector3.LerpUnclamped(start, target, e);
				if (isLocal) transform.localPosition = pos; else transform.position = pos;
				break;
			case Kind.Scale: transform.localScale = Vector3.LerpUnclamped(start, target, e); break;
			case Kind.PunchRotation: transform.localEulerAngles = start + target * e; break;
		}
	}

	void Callback(string key, object value)
	{
		if (!(args[key] is string method)) return;
		GameObject receiver = args[key + "target"] as GameObject ?? gameObject;
		object param = value ?? args[key + "params"];
		if (param == null) receiver.SendMessage(method, SendMessageOptions.DontRequireReceiver);
		else receiver.SendMessage(method, param, SendMessageOptions.DontRequireReceiver);
	}

	float Ease(float t)
	{
		switch (ease)
		{
			case EaseType.linear: return t;
			case EaseType.easeInQuad: return t * t;
			case EaseType.easeOutQuad: return -t * (t - 2);
			case EaseType.easeInOutQuad: return t < 0.5f ? 2 * t * t : -1 + (4 - 2 * t) * t;
			case EaseType.easeInCubic: return t * t * t;
			case EaseType.easeOutCubic: t -= 1; return t * t * t + 1;
			case EaseType.easeInOutCubic: return t < 0.5f ? 4 * t * t * t : (t - 1) * (2 * t - 2) * (2 * t - 2) + 1;
			case EaseType.easeInExpo: return t <= 0 ? 0 : Mathf.Pow(2, 10 * (t - 1));
			case EaseType.easeOutExpo: return t >= 1 ? 1 : -Mathf.Pow(2, -10 * t) + 1;
			case EaseType.easeInOutExpo: return t <= 0 ? 0 : t >= 1 ? 1 : t < 0.5f ? Mathf.Pow(2, 20 * t - 10) / 2 : (2 - Mathf.Pow(2, -20 * t + 10)) / 2;
			case EaseType.spring: return (Mathf.Sin(t * Mathf.PI * (0.2f + 2.5f * t * t * t)) * Mathf.Pow(1f - t, 2.2f) + t) * (1f + 1.2f * (1f - t));
			case EaseType.punch: return t >= 1 ? 0 : Mathf.Sin(t * Mathf.PI * 6) * (1 - t);
		}
		return t;
	}
}
