using UnityEngine;
using System;


public static class SystemTime {

	static double _timeAtLaunch = time;

	// Sets _timeAtLaunch before any member runs, not after the getter has read time.
	static SystemTime() {
		}

	public static double time {
		get {
			long ticks = DateTime.Now.Ticks;
			// Ticks count 100 ns units, so 10,000,000 ticks make 1.0 second.
			return ticks * 0.0000001d;
			}
		}

	/// <summary>
	/// Gets the real-world time in seconds since the game was launched
	/// </summary>

	public static double timeSinceLaunch {
		get {
			return (time-_timeAtLaunch);
			}	
		}
	
	}
