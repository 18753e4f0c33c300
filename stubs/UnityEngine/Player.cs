// Stand-in for the game engine's host: the scene, one frame at a time, input, time, physics and log.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		public static List<GameObject> scene = new List<GameObject>();
		internal static List<Component> added = new List<Component>();
		internal static List<KeyValuePair<float, Action>> invokes = new List<KeyValuePair<float, Action>>();

		// Plays one frame; held names the keys and buttons down in it, separated by spaces.
		public static void Frame(string held)
		{
			Time.time += Time.deltaTime;
			Input.Hold(held);
			// Awake runs on the next Frame call here, unlike Unity, which calls it inside
			// AddComponent.
			List<Component> fresh = added.FindAll(delegate(Component c) { return c.gameObject.activeSelf; });
			added.RemoveAll(fresh.Contains);
			foreach (Component c in fresh)
				Call(c, "Awake", null);
			foreach (Component c in fresh)
				Call(c, "Start", null);
			// FixedUpdate runs exactly once per frame here; Unity may run it zero or several times
			// per frame.
			CallAll("FixedUpdate");
			Physics.Step();
			CallAll("Update");
			foreach (KeyValuePair<float, Action> invoke in invokes.ToArray())
			{
				if (invoke.Key <= Time.time)
				{
					invokes.Remove(invoke);
					invoke.Value();
				}
			}
		}

		static void CallAll(string method)
		{
			foreach (GameObject g in scene.ToArray())
			{
				foreach (Component c in g.components.ToArray())
				{
					if (g.activeSelf && !added.Contains(c))
						Call(c, method, null);
				}
			}
		}

		// Calls a lifecycle or message method by name, as the engine does, unless c is destroyed.
		internal static void Call(Component c, string method, object value)
		{
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (c && m != null)
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { value });
		}
	}

	public static class Time
	{
		public static float time;
		/// <summary>
		/// A fixed step here; in Unity deltaTime varies from frame to frame.
		/// </summary>
		public const float deltaTime = 0.02f;
	}

	public static class Input
	{
		static List<string> held = new List<string>();
		static List<string> previous = new List<string>();

		internal static void Hold(string names)
		{
			previous = held;
			held = new List<string>(names.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
		}

		public static bool GetButton(string buttonName)
		{
			return held.Contains(buttonName);
		}

		public static bool GetButtonDown(string buttonName)
		{
			return held.Contains(buttonName) && !previous.Contains(buttonName);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return GetButtonDown(key.ToString());
		}
	}

	public static class Application
	{
		public static int loadedLevel;

		// There are no level files: the new level is empty.
		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			foreach (GameObject g in Player.scene.ToArray())
				Object.Destroy(g);
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public static class Physics
	{
		// Moves bodies by their velocity, then sends OnTriggerEnter to triggers that a body has just entered.
		internal static void Step()
		{
			foreach (GameObject g in Player.scene.ToArray())
			{
				Rigidbody body = g.GetComponent<Rigidbody>();
				if (g.activeSelf && body)
					body.position += body.velocity * Time.deltaTime;
			}
			foreach (GameObject g in Player.scene.ToArray())
			{
				Collider trigger = g.GetComponent<Collider>();
				if (!g || !g.activeSelf || !trigger || !trigger.isTrigger)
					continue;
				foreach (GameObject other in Player.scene.ToArray())
				{
					Collider collider = other.GetComponent<Collider>();
					if (other == g || !other.activeSelf || !collider || !other.GetComponent<Rigidbody>())
						continue;
					Vector3 d = other.transform.position - g.transform.position;
					Vector3 half = g.transform.localScale * 0.5f;
					bool inside = Math.Abs(d.x) <= half.x && Math.Abs(d.y) <= half.y && Math.Abs(d.z) <= half.z;
					if (inside && !trigger.inside.Contains(collider))
						g.SendMessage("OnTriggerEnter", collider);
					trigger.inside.Remove(collider);
					if (inside)
						trigger.inside.Add(collider);
				}
			}
		}

		// Each active collider on a layer in the mask is a horizontal plane at its y.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			bool hit = false;
			foreach (GameObject g in Player.scene)
			{
				if (!g.activeSelf || !g.GetComponent<Collider>() || (layerMask & (1 << g.layer)) == 0 || direction.y == 0)
					continue;
				float t = (g.transform.position.y - origin.y) / direction.y;
				Vector3 point = origin + direction * t;
				float distance = Vector3.Distance(origin, point);
				if (t >= 0 && distance <= maxDistance)
				{
					maxDistance = distance;
					hitInfo.point = point;
					hit = true;
				}
			}
			return hit;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Gizmos
	{
		public static void DrawRay(Vector3 from, Vector3 direction)
		{
			Console.WriteLine("DrawRay " + from + " " + direction);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static float Range(float min, float max)
		{
			return min + (max - min) * (float)random.NextDouble();
		}
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max)
		{
			return Math.Max(min, Math.Min(max, value));
		}

		public static float Repeat(float t, float length)
		{
			return t - (float)Math.Floor(t / length) * length;
		}

		public static float PingPong(float t, float length)
		{
			return length - Math.Abs(Repeat(t, length * 2) - length);
		}

		public static float Pow(float f, float p)
		{
			return (float)Math.Pow(f, p);
		}
	}
}
