// A small working replacement for the iTween tweening asset, written from its callers: Hash, MoveTo,
// ScaleFrom and Stop. Every ease runs linear. Each tween is a component on its object that the engine
// updates each frame and that removes itself when done.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, spring }
	public enum LoopType { none, pingPong }

	bool scale, pingPong;
	Vector3? from;
	Vector3 to;
	float delay, time, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Add(target, args, false, Axes(args, target.transform.localPosition));
	}

	// Sets the given scale at once, then tweens back to the scale the object had.
	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		Vector3 to = target.transform.localScale;
		target.transform.localScale = Axes(args, to);
		Add(target, args, true, to);
	}

	public static void Stop(GameObject target)
	{
		foreach (var tween in target.GetComponents<iTween>())
			Destroy(tween);
	}

	static void Add(GameObject target, Hashtable args, bool scale, Vector3 to)
	{
		var tween = target.AddComponent<iTween>();
		tween.scale = scale;
		tween.to = to;
		tween.delay = Number(args, "delay", 0);
		tween.time = Number(args, "time", 1);
		tween.pingPong = Equals(args["looptype"], LoopType.pingPong);
	}

	static float Number(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	static Vector3 Axes(Hashtable args, Vector3 value)
	{
		return new Vector3(Number(args, "x", value.x), Number(args, "y", value.y), Number(args, "z", value.z));
	}

	Vector3 Value
	{
		get { return scale ? transform.localScale : transform.localPosition; }
		set { if (scale) transform.localScale = value; else transform.localPosition = value; }
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay)
			return;
		if (from == null)
			from = Value;
		float t = (elapsed - delay) / time;
		Value = t >= 1 ? to : Vector3.Lerp(from.Value, to, t);
		if (t < 1)
			return;
		if (!pingPong)
			Destroy(this);
		else
		{
			to = from.Value;
			from = Value;
			elapsed = delay;
		}
	}
}
