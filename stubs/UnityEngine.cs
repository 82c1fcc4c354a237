// Stand-in for the Unity engine: only the members this project calls, with a scene of objects and a frame loop that the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;
		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }
		/// <summary>
		/// Gives a new empty object named with (Clone) and no components, unlike Unity, which
		/// copies the original with its components.
		/// </summary>
		public static Object Instantiate(Object original) { return new GameObject(original.name + "(Clone)"); }
		public static void DontDestroyOnLoad(Object target) { }
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public Transform transform = new Transform();
		bool active = true;
		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			scene.Add(this);
		}
		public static GameObject Find(string name) { return scene.Find(o => o.name == name && o.active); }
		public Component AddComponent(string className) { return AddComponent((Component)Activator.CreateInstance(Type.GetType("UnityEngine." + className))); }
		public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(new T()); }
		Component AddComponent(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			component.Send("Awake");
			return component;
		}
		public GUITexture guiTexture { get { return (GUITexture)components.Find(c => c is GUITexture); } }
		public void SetActive(bool value) { active = value; }
		public bool activeInHierarchy { get { return active; } }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal void Send(string message, params object[] args)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(this, args);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		public static void print(object message) { Debug.Log(message); }
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				Application.routines.Add(routine);
		}
		public void Invoke(string methodName, float time) { Application.Later(time, () => { if (this) Send(methodName); }); }
	}

	public class Transform
	{
		public Vector3 position, localScale;
	}

	public class GUITexture : Component
	{
		public Rect pixelInset;
		public Texture texture;
		public Rect GetScreenRect()
		{
			Vector3 p = gameObject.transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public static readonly Vector3 zero = new Vector3(0, 0, 0);
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	public static class Screen
	{
		public static int sleepTimeout;
		/// <summary>
		/// Fixed at 1920 by 1080, where Unity reports the real screen size.
		/// </summary>
		public const int width = 1920, height = 1080;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory only, where Unity saves prefs to disk.
		/// </summary>
		static Dictionary<string, string> prefs = new Dictionary<string, string>();
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static string GetString(string key) { return HasKey(key) ? prefs[key] : ""; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Time
	{
		/// <summary>
		/// Every frame lasts exactly 0.05 s, so Time.time is frameCount times 0.05, e.g. 0.1 after
		/// two frames; in Unity, frame time varies.
		/// </summary>
		public const float deltaTime = 0.05f;
		internal static int frameCount;
		public static float time { get { return frameCount * deltaTime; } }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static Vector3 mousePosition;
		static bool released;
		static KeyCode? pressed;
		public static bool GetMouseButtonUp(int button) { return released && button == 0; }
		public static bool GetKeyDown(KeyCode key) { return pressed == key; }
		public static void Release(Vector3 position) { mousePosition = position; released = true; }
		public static void Press(KeyCode key) { pressed = key; }
		internal static void Clear() { released = false; pressed = null; }
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		internal static List<IEnumerator> routines = new List<IEnumerator>();
		static List<KeyValuePair<float, Action>> due = new List<KeyValuePair<float, Action>>();
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
		internal static void Later(float delay, Action action) { due.Add(new KeyValuePair<float, Action>(Time.time + delay, action)); }
		public static void Frame()
		{
			Time.frameCount++;
			foreach (KeyValuePair<float, Action> d in due.Where(d => d.Key <= Time.time).ToList())
			{
				due.Remove(d);
				d.Value();
			}
			foreach (IEnumerator routine in routines.ToList())
				if (!routine.MoveNext())
					routines.Remove(routine);
			foreach (MonoBehaviour b in Behaviours().Where(b => b.gameObject.activeInHierarchy))
			{
				if (!b.started)
				{
					b.started = true;
					b.Send("Start");
				}
				b.Send("Update");
			}
			Input.Clear();
		}
		/// <summary>
		/// Keeps every object and calls OnLevelWasLoaded at once, unlike Unity, which replaces the
		/// scene's objects with the new level's.
		/// </summary>
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			foreach (MonoBehaviour b in Behaviours())
				b.Send("OnLevelWasLoaded", 0);
		}
		/// <summary>
		/// Unlike Unity, this doesn't end the program; it tears the scene and schedules down so
		/// another Build can follow.
		/// </summary>
		public static void Quit()
		{
			foreach (MonoBehaviour b in Behaviours())
				b.Send("OnDisable");
			foreach (GameObject o in GameObject.scene)
				o.destroyed = true;
			GameObject.scene.Clear();
			loadedLevelName = "";
			routines.Clear();
			due.Clear();
		}
		static List<MonoBehaviour> Behaviours() { return GameObject.scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList(); }
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			// Returns an empty object for any path, where Unity returns null when nothing is
			// found.
			GameObject asset = new GameObject(path);
			GameObject.scene.Remove(asset);
			return asset;
		}
	}

	public class WWW
	{
		public string error;
		byte[] bytes;
		public WWW(string url)
		{
			try
			{
				bytes = url.StartsWith("http") ? new HttpClient().GetByteArrayAsync(url).Result : File.ReadAllBytes(url.StartsWith("file://") ? new Uri(url).LocalPath : url);
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}
		public Texture2D texture { get { return bytes == null ? null : new Texture2D(); } }
	}

	public class AndroidJavaObject
	{
		string className;
		public AndroidJavaObject(string className) { this.className = className; }
		public void Call(string methodName, params object[] args) { Console.WriteLine("Java: " + className + "." + methodName + "(" + string.Join(", ", args) + ")"); }
		public void CallStatic(string methodName, params object[] args) { Call(methodName, args); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
