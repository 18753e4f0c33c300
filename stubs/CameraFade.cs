// Replacement for the screen-fade class that can't be had here: one object whose overlay colour fades; drawing it is the renderer's work.
using System;
using UnityEngine;

public class CameraFade : MonoBehaviour
{
	public Color overlay;

	static CameraFade instance;
	Color color;
	bool isFadeIn, running;
	float startTime, time, delay;
	Action onFinish;

	public static void StartAlphaFade(Color color, bool isFadeIn, float time)
	{
		StartAlphaFade(color, isFadeIn, time, 0, null);
	}

	// A new fade replaces the running one.
	public static void StartAlphaFade(Color color, bool isFadeIn, float time, float delay, Action onFinish)
	{
		if (!instance)
			instance = new GameObject("CameraFade").AddComponent<CameraFade>();
		instance.color = color;
		instance.isFadeIn = isFadeIn;
		instance.startTime = Time.time;
		instance.time = time;
		instance.delay = delay;
		instance.onFinish = onFinish;
		instance.running = true;
		instance.Show(0);
	}

	void Show(float t)
	{
		overlay = color;
		overlay.a = isFadeIn ? 1 - t : t;
	}

	void Update()
	{
		if (!running)
			return;
		float t = Mathf.Clamp((Time.time - startTime - delay) / time, 0, 1);
		Show(t);
		if (t >= 1)
		{
			running = false;
			if (onFinish != null)
				onFinish();
		}
	}
}
