// Stand-in for the Unity engine: only the members the game's scripts call, and Engine, a frame loop with
// a fixed step. What a player would see or hear is printed, a line each.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// Removes the component at once, while Unity waits until the end of the frame. The cast
		/// makes passing a GameObject throw here, whereas Unity destroys the object.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Component component = (Component)obj;
			component.gameObject.components.Remove(component);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		public string name;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.name == name);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SendMessage(string method, object arg = null)
		{
			// A method that no component has is silently skipped here. Unity's default options log
			// an error when there is no receiver.
			foreach (Component component in components.ToArray())
			{
				Engine.Call(component, method, arg);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string method, float time)
		{
			Engine.invokes.Add((this, method, Engine.now + time));
		}
	}

	/// <summary>
	/// Positions add up along the parents; a parent's scale and rotation are not applied.
	/// </summary>
	public class Transform : Component
	{
		private Transform parentTransform;
		private readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Vector3 localEulerAngles;

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		// Keeps the world position, as in Unity.
		public Transform parent
		{
			set
			{
				// A null value throws at value.children.Add here, while Unity accepts null and
				// detaches the transform. The stub also has no getter.
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value.children.Add(this);
				position = world;
			}
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void Rotate(Vector3 eulers)
		{
			localEulerAngles = localEulerAngles + eulers;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0f);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public enum ScreenOrientation
	{
		LandscapeLeft
	}

	public static class Screen
	{
		public static bool fullScreen;
		public static ScreenOrientation orientation;
	}

	public static class Application
	{
		public static void LoadLevel(int index)
		{
			SceneManagement.SceneManager.LoadScene(index);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random();

		// The upper bound is excluded.
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Time
	{
		/// <summary>
		/// Fixed here, while Unity measures each frame's real duration.
		/// </summary>
		public const float deltaTime = 1f / 60f;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
	}

	/// <summary>
	/// A camera that shows one world unit a screen unit, from the origin.
	/// </summary>
	public class Camera : Behaviour
	{
		public static Camera main = new Camera();

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return position;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play()
		{
			// Never set back to false, while Unity clears it when the clip ends.
			isPlaying = true;
			Console.WriteLine("sound " + gameObject.name);
		}
	}

	public class ParticleSystem : Component
	{
		public void Play()
		{
			Console.WriteLine("particles " + gameObject.name);
		}

		/// <summary>
		/// Empty in this stub, while Unity stops emitting.
		/// </summary>
		public void Stop()
		{
		}
	}

	/// <summary>
	/// The frame loop. Each frame: Start of every behaviour not started yet, Update of every enabled one,
	/// the Invokes that are due, then the scene load asked for during the frame.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static float now;
		internal static int scene_to_load = -1;

		public static void Load(int index)
		{
			objects.Clear();
			invokes.Clear();
			Scenes.Build(index);
			Console.WriteLine("scene " + index);
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++)
			{
				Frame();
			}
		}

		public static void Frame()
		{
			now += Time.deltaTime;
			List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started && Attached(b)))
			{
				behaviour.started = true;
				Call(behaviour, "Start", null);
			}
			foreach (MonoBehaviour behaviour in behaviours.Where(b => b.enabled && Attached(b)))
			{
				Call(behaviour, "Update", null);
			}
			foreach (var due in invokes.FindAll(i => i.due <= now))
			{
				invokes.Remove(due);
				Call(due.target, due.method, null);
			}
			if (scene_to_load >= 0)
			{
				int index = scene_to_load;
				scene_to_load = -1;
				Load(index);
			}
		}

		// A behaviour destroyed earlier in the frame gets no more calls.
		private static bool Attached(MonoBehaviour behaviour)
		{
			return behaviour.gameObject.components.Contains(behaviour);
		}

		// Calls a method by name, private ones too, as Unity calls Start, Update and sent messages.
		internal static void Call(object target, string method, object arg)
		{
			MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			info?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, info.GetParameters().Length == 0 ? null : new[] { arg }, null);
		}
	}

	namespace SceneManagement
	{
		public static class SceneManager
		{
			public static void LoadScene(int sceneBuildIndex)
			{
				Engine.scene_to_load = sceneBuildIndex;
			}
		}
	}

	namespace UI
	{
	}
}
