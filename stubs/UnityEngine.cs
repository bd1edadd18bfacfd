// Stand-in for the Unity engine: only the members the game's scripts call, plus Engine, a small
// player loop that loads levels and runs Start, Update and OnGUI a frame at a time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
	public static class Engine
	{
		public static string[] Levels = new string[0];
		public static Action<string> LevelLoaded;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		internal static HashSet<string> held = new HashSet<string>(), last = new HashSet<string>();
		internal static string next;

		public static void Load(string level)
		{
			objects.Clear();
			next = null;
			Application.loadedLevelName = level;
			Application.loadedLevel = Array.IndexOf(Levels, level);
			LevelLoaded?.Invoke(level);
		}

		public static void Frame(float deltaTime, params string[] keysHeld)
		{
			last = held;
			held = new HashSet<string>(keysHeld);
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.frameCount++;
			foreach (string message in new[] { "Start", "Update", "OnGUI" })
				foreach (GameObject go in objects.ToList())
					foreach (Component c in go.components.ToList())
						if (go.activeSelf && (c as Behaviour)?.enabled != false && (message != "Start" || !c.started))
						{
							c.started = true;
							Call(c, message);
						}
			foreach (Object o in doomed)
			{
				o.destroyed = true;
				objects.Remove(o as GameObject);
			}
			doomed.Clear();
			if (next != null)
				Load(next);
		}

		internal static void Call(Component c, string method)
		{
			c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(c, null);
		}
	}

	public class Object
	{
		internal bool destroyed;

		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original, copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in source.components)
			{
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				clone.started = false;
				copy.components.Add(clone);
			}
			return copy;
		}

		public static void Destroy(Object o)
		{
			Engine.doomed.Add(o);
			if (o is GameObject go)
				Engine.doomed.AddRange(go.components);
		}
	}

	public class GameObject : Object
	{
		public string name, tag = "Untagged";
		public readonly Transform transform = new Transform();
		internal List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public void SetActive(bool value) { activeSelf = value; }

		public void SendMessage(string methodName)
		{
			foreach (Component c in components.ToList())
				Engine.Call(c, methodName);
		}

		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name); }
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag); }
	}

	public class Component : Object
	{
		internal bool started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Console.WriteLine(message); }
	}

	public class Transform
	{
		public Vector3 position;
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);

		public Vector3 forward
		{
			get
			{
				N.Vector3 v = N.Vector3.Transform(N.Vector3.UnitZ, new N.Quaternion(rotation.x, rotation.y, rotation.z, rotation.w));
				return new Vector3(v.X, v.Y, v.Z);
			}
		}

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			rotation = Quaternion.YawPitchRoll((float)Math.Atan2(d.x, d.z), -(float)Math.Asin(d.y / Vector3.Distance(d, new Vector3())));
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public static float Distance(Vector3 a, Vector3 b) { Vector3 d = a - b; return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		internal static Quaternion YawPitchRoll(float yaw, float pitch, float roll = 0)
		{
			N.Quaternion q = N.Quaternion.CreateFromYawPitchRoll(yaw, pitch, roll);
			return new Quaternion(q.X, q.Y, q.Z, q.W);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		static float Angle() { return (float)(random.NextDouble() * 2 * Math.PI); }
		public static Quaternion rotation { get { return Quaternion.YawPitchRoll(Angle(), Angle(), Angle()); } }
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
		public static int frameCount;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKey(string name) { return Engine.held.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { string name = key.ToString().ToLower(); return GetKey(name) && !Engine.last.Contains(name); }
	}

	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName;
		public static void LoadLevel(string name) { Engine.next = name; }
		public static void LoadLevel(int index) { Engine.next = Engine.Levels[index]; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory and are lost when the process ends, unlike Unity, which saves
		/// PlayerPrefs to disk.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) { return ints.TryGetValue(key, out int value) ? value : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720, whereas Unity reports the real screen size.
		/// </summary>
		public static int width = 1280, height = 720;
	}

	public struct Rect
	{
		/// <summary>
		/// Every argument is ignored, so this Rect holds no position or size, unlike Unity's.
		/// </summary>
		public Rect(float x, float y, float width, float height) { }
	}

	public static class GUI
	{
		/// <summary>
		/// Draws nothing and prints only the style's name, ignoring position and text.
		/// </summary>
		public static void Box(Rect position, string text, GUIStyle style) { Console.WriteLine("GUI.Box " + style.name); }
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public class GUIStyle
	{
		public string name;
	}

	public class Texture2D : Object { }

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Animation : Behaviour
	{
		string playing;
		/// <summary>
		/// Always returns true and needs no clip, whereas Unity returns false when the animation
		/// cannot be played.
		/// </summary>
		public bool Play(string animation) { playing = animation; return true; }
		public bool IsPlaying(string name) { return playing == name; }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class AudioListener
	{
		public static bool pause;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}
