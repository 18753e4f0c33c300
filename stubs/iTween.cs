// Replacement for the tween library that can't be had here: ScaleTo and ValueTo with two ease types.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutExpo, easeInOutCubic }

	Vector3 from, to;
	float startTime, delay, time;
	EaseType easeType;
	string onUpdate;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	// Moves target's localScale to (x, y, z); an axis not given stays.
	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Vector3 scale = target.transform.localScale;
		Launch(target, args, scale, new Vector3(Get(args, "x", scale.x), Get(args, "y", scale.y), Get(args, "z", scale.z)));
	}

	// Sends target the message onupdate with a number going from "from" to "to".
	public static void ValueTo(GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, args, new Vector3(Get(args, "from", 0), 0, 0), new Vector3(Get(args, "to", 0), 0, 0));
		tween.onUpdate = (string)args["onupdate"];
	}

	static iTween Launch(GameObject target, Hashtable args, Vector3 from, Vector3 to)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.from = from;
		tween.to = to;
		tween.startTime = Time.time;
		tween.delay = Get(args, "delay", 0);
		tween.time = Get(args, "time", 1);
		tween.easeType = (EaseType)args["easetype"];
		return tween;
	}

	static float Get(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	void Update()
	{
		float t = (Time.time - startTime - delay) / time;
		if (t < 0)
			return;
		Vector3 now = t >= 1 ? to : from + (to - from) * Ease(t);
		if (onUpdate == null)
			transform.localScale = now;
		else
			gameObject.SendMessage(onUpdate, now.x);
		if (t >= 1)
			Destroy(this);
	}

	float Ease(float t)
	{
		if (easeType == EaseType.easeOutExpo)
			return 1 - Mathf.Pow(2, -10 * t);
		return t < 0.5f ? 4 * t * t * t : 1 - Mathf.Pow(-2 * t + 2, 3) / 2;
	}
}
