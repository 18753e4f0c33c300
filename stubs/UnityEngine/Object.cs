// Stand-in for the game engine's objects and components: plain data that the host and the scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		// A destroyed or missing object is false, as the scripts test it.
		public static implicit operator bool(Object o)
		{
			return o != null && !o.destroyed;
		}

		public override string ToString()
		{
			return name;
		}

		/// <summary>
		/// Destruction happens at once in this stub, removing the object from the scene and its
		/// component list, unlike Unity, which delays it until after the current Update loop.
		/// </summary>
		public static void Destroy(Object o)
		{
			o.destroyed = true;
			Component component = o as Component;
			if (component != null)
				component.gameObject.components.Remove(component);
			GameObject g = o as GameObject;
			if (g != null)
			{
				Player.scene.Remove(g);
				foreach (Component c in g.components)
					c.destroyed = true;
			}
		}
	}

	public class GameObject : Object
	{
		public int layer;
		public bool activeSelf = true;
		public List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			Player.scene.Add(this);
			transform = AddComponent<Transform>();
		}

		public Rigidbody rigidbody
		{
			get { return GetComponent<Rigidbody>(); }
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject g in Player.scene)
			{
				if (g.activeSelf && g.name == name)
					return g;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Player.added.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
			{
				if (c is T)
					return (T)c;
			}
			return null;
		}

		public void SetActive(bool value)
		{
			// Only the flag changes here; Unity also sends OnEnable or OnDisable to the object's
			// behaviours.
			activeSelf = value;
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
				Player.Call(c, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Rigidbody rigidbody
		{
			get { return GetComponent<Rigidbody>(); }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public Camera camera
		{
			get { return GetComponent<Camera>(); }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		public void Invoke(string methodName, float time)
		{
			Player.invokes.Add(new KeyValuePair<float, Action>(Time.time + time, delegate { Player.Call(this, methodName, null); }));
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);
		public Vector3 localScale = new Vector3(1, 1, 1);
		Transform parentTransform;

		public Vector3 position
		{
			// Only the parent's position is added; Unity also applies the parent's rotation and
			// scale.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		// Keeps the world position, as the engine does.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				parentTransform = value;
				position = p;
			}
		}

		public void Translate(float x, float y, float z, Space relativeTo)
		{
			position += rotation * new Vector3(x, y, z);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1;
		public bool useGravity = true;
		public RigidbodyConstraints constraints;

		public Vector3 position
		{
			get { return transform.position; }
			set { transform.position = value; }
		}

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			// Velocity changes at once here, whereas Unity gathers forces and applies them in its
			// next physics step.
			velocity += Change(force, mode);
		}

		public void AddForce(float x, float y, float z, ForceMode mode)
		{
			AddForce(new Vector3(x, y, z), mode);
		}

		public void AddRelativeForce(Vector3 force)
		{
			AddForce(transform.rotation * force);
		}

		public void AddTorque(Vector3 torque)
		{
			angularVelocity += Change(torque, ForceMode.Force);
		}

		public void AddRelativeTorque(Vector3 torque)
		{
			AddTorque(transform.rotation * torque);
		}

		Vector3 Change(Vector3 force, ForceMode mode)
		{
			if (mode == ForceMode.Force)
				return force * (Time.deltaTime / mass);
			if (mode == ForceMode.Acceleration)
				return force * Time.deltaTime;
			if (mode == ForceMode.Impulse)
				return force * (1 / mass);
			return force;
		}
	}

	public class Material
	{
		public Color color;

		public override string ToString()
		{
			return color.ToString();
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Camera : Component
	{
		public float fieldOfView = 60;
	}

	public class Collider : Component
	{
		public bool isTrigger;
		internal List<Collider> inside = new List<Collider>();
	}

	public class SpringJoint : Component
	{
	}
}
