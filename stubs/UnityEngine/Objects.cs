// Stands in for the game engine's objects and components, which are not rebuilt here: only the
// members that src/ calls, written from those callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed, doomed;
		public virtual string name { get; set; }

		// The object goes at the end of the frame.
		public static void Destroy(Object obj)
		{
			obj.doomed = true;
		}

		// A prefab is kept as an inactive object; its copy is active, named as the engine names a
		// copy, with its tag and components with their field values.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			foreach (var component in source.components.Skip(1))
			{
				var clone = (Component)component.MemberwiseClone();
				clone.owner = copy;
				if (clone is Behaviour behaviour)
					behaviour.awoken = behaviour.started = false;
				copy.components.Add(clone);
			}
			copy.transform.position = position;
			copy.transform.localEulerAngles = rotation.eulerAngles;
			return copy;
		}

		public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject => owner;
		public Transform transform => owner.transform;
		public string tag { get => owner.tag; set => owner.tag = value; }
		public override string name { get => owner.name; set => owner.name = value; }
		public AudioSource audio => GetComponent<AudioSource>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Collider collider => GetComponent<Collider>();
		public T GetComponent<T>() => owner.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool awoken, started;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine)
		{
			EngineHost.Resume(this, routine);
		}

		public void StopAllCoroutines()
		{
			EngineHost.Stop(this);
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform => (Transform)components[0];
		public Collider collider => GetComponent<Collider>();

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { owner = this });
			scene.Add(this);
		}

		// Neither destroyed nor inactive, itself or through a parent.
		internal bool live => !destroyed && active && (transform.parent == null || transform.parent.gameObject.live);

		public void SetActive(bool value)
		{
			active = value;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { owner = this };
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name) => scene.FirstOrDefault(g => g.live && g.name == name);

		public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(g => g.live && g.tag == tag).ToArray();
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		Vector3 euler;

		// Read back in 0..360, as the engine does.
		public Vector3 localEulerAngles
		{
			get => euler;
			set => euler = new Vector3((value.x % 360 + 360) % 360, (value.y % 360 + 360) % 360, (value.z % 360 + 360) % 360);
		}

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.Turn(localPosition, 1);
			set => localPosition = parent == null ? value : parent.Turn(value - parent.position, -1);
		}

		public Vector3 forward => Turn(new Vector3(0, 0, 1), 1);

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localEulerAngles = euler + new Vector3(xAngle, yAngle, zAngle);
		}

		// Turns a local vector by this rotation and the parents' into the world (sign 1), or back
		// (sign -1). The engine turns about z, then x, then y; x tilts the forward axis down.
		Vector3 Turn(Vector3 v, int sign)
		{
			if (sign < 0 && parent != null)
				v = parent.Turn(v, -1);
			v = sign > 0 ? Spin(Spin(Spin(v, euler.z, 2), euler.x, 0), euler.y, 1)
				: Spin(Spin(Spin(v, -euler.y, 1), -euler.x, 0), -euler.z, 2);
			return sign > 0 && parent != null ? parent.Turn(v, 1) : v;
		}

		static Vector3 Spin(Vector3 v, float degrees, int axis)
		{
			double radians = degrees * Math.PI / 180;
			float c = (float)Math.Cos(radians), s = (float)Math.Sin(radians);
			if (axis == 0)
				return new Vector3(v.x, v.y * c - v.z * s, v.y * s + v.z * c);
			if (axis == 1)
				return new Vector3(v.x * c + v.z * s, v.y, v.z * c - v.x * s);
			return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
		}
	}

	// A sphere of radius around its object's position.
	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public class Camera : Behaviour
	{
		public static Camera main => GameObject.scene.Where(g => g.live && g.tag == "MainCamera")
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
	}

	public class Light : Behaviour
	{
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip)
		{
			EngineHost.Write("sound " + clip?.name);
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			EngineHost.Write("sound " + clip?.name + " at " + position);
		}
	}

	public class AudioClip : Object
	{
	}

	public class Texture2D : Object
	{
	}

	public class GUISkin : Object
	{
	}

	public class GUIStyle
	{
	}
}
