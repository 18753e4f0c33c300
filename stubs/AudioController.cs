// Stand-in for the audio toolkit: sound is a device, so each call only logs its argument.
using UnityEngine;

public static class AudioController
{
	public static void Play(string audioID)
	{
		Debug.Log("AudioController.Play " + audioID);
	}

	public static void StopMusic(float fadeOut)
	{
		Debug.Log("AudioController.StopMusic " + fadeOut);
	}
}
