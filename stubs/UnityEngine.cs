// A plain stand-in for the Unity engine: only what the scripts, the other stand-ins and the example
// call. Engine.Step plays the engine's frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Unity's Instantiate copies the original with its components and applies the
			// rotation; this stub makes an empty object carrying only the "(Clone)" name and the
			// position.
			var copy = new GameObject(original.name + "(Clone)");
			copy.transform.position = position;
			return copy;
		}

		public static void Destroy(Component component)
		{
			// Unity destroys at the end of the frame; this stub removes the component at once.
			component.gameObject.components.Remove(component);
		}
	}

	public class GameObject : Object
	{
		public bool activeSelf = true;
		public Transform transform = new Transform();
		public List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Engine.Objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			(component as MonoBehaviour)?.Call("Awake");
			return component;
		}

		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() { return gameObject.GetComponents<T>().FirstOrDefault(); }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add((Time.time + time, this, methodName));
		}

		internal void Call(string method)
		{
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
		}
	}

	// No parents here, so position and localPosition are one value.
	public class Transform
	{
		public Vector3 position, eulerAngles, localScale = Vector3.one;

		public Vector3 localPosition { get { return position; } set { position = value; } }

		/// <summary>
		/// Unity keeps eulerAngles within 0 to 360, but this stub adds raw values, so angles go
		/// negative.
		/// </summary>
		public void Rotate(float x, float y, float z) { eulerAngles += new Vector3(x, y, z); }
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 one { get { return new Vector3(1, 1, 1); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public override string ToString() { return $"({x}, {y}, {z})"; }
	}

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	public static class Time
	{
		public static float time, deltaTime;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out int value) ? value : defaultValue; }

		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public class Material
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	// There is no sound device: Play only marks the source as playing.
	public class AudioSource : Component
	{
		public bool isPlaying;

		public void Play() { isPlaying = true; }
	}

	// The engine's own part, not Unity API: one Step is one frame.
	public static class Engine
	{
		public static List<GameObject> Objects = new List<GameObject>();
		internal static List<(float due, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)>();

		public static void Step(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			var behaviours = Objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
			foreach (var behaviour in behaviours.Where(b => !b.started))
			{
				behaviour.started = true;
				behaviour.Call("Start");
			}
			// Unity runs FixedUpdate on its own fixed timestep; this stub calls it once per Step.
			behaviours.ForEach(b => b.Call("FixedUpdate"));
			behaviours.ForEach(b => b.Call("Update"));
			foreach (var due in invokes.Where(i => i.due <= Time.time).ToList())
			{
				invokes.Remove(due);
				due.target.Call(due.method);
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}
}

namespace UnityEngine.SceneManagement { }
