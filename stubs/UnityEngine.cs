// Stand-in for the Unity engine's scripting API (UnityEngine), as far as the game's scripts call it.
// There is no renderer, sound device or phone here: objects keep their values, and what a device
// would do (open a link, play a sound, quit) is logged as one line. Engine.cs drives the frames.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here, since any other Object fails the cast. Unity's
			// Instantiate also clones components and other assets.
			GameObject copy = ((GameObject)original).Copy();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.keepOnLoad = true;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool inScene;
		internal bool keepOnLoad;
		bool active = true;
		public Transform transform;

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			transform = AddComponent<Transform>();
			if (inScene) Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			return c;
		}

		void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (inScene) Engine.Added(c);
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T) return (T)c;
			return null;
		}

		public IEnumerable<Component> Components { get { return components; } }

		/// <summary>
		/// Only the flag changes: unlike Unity, no OnEnable or OnDisable is called on the
		/// components.
		/// </summary>
		public void SetActive(bool value) { active = value; }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (!t.gameObject.active) return false;
				return true;
			}
		}

		internal GameObject Copy()
		{
			// Child objects are not copied, where Unity copies the whole hierarchy. Components are
			// attached as member-wise copies.
			GameObject go = new GameObject(name + "(Clone)");
			go.active = active;
			go.transform.localScale = transform.localScale;
			foreach (Component c in components)
				if (!(c is Transform)) go.Attach(c.Copy());
			return go;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }

		// Calls the method of that name, private too, on each component, as the engine does.
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = Engine.Find(c.GetType(), methodName);
				if (m == null) continue;
				received = true;
				ParameterInfo[] p = m.GetParameters();
				object[] args = new object[p.Length];
				if (p.Length == 1)
					args[0] = value ?? (p[0].ParameterType.IsValueType ? Activator.CreateInstance(p[0].ParameterType) : null);
				Engine.Invoke(c, m, args);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name + "!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool started;
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		internal Component Copy()
		{
			Component c = (Component)MemberwiseClone();
			c.started = false;
			return c;
		}
	}

	public class MonoBehaviour : Component
	{
		// Runs the named coroutine to its first yield at once; Engine resumes it on later frames.
		public void StartCoroutine(string methodName)
		{
			MethodInfo m = Engine.Find(GetType(), methodName);
			Engine.StartRoutine(this, (System.Collections.IEnumerator)Engine.Invoke(this, m, new object[0]));
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Quaternion rotation;
		public Transform parent;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Material
	{
		public Dictionary<string, float> floats = new Dictionary<string, float>();
		public Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { float v; floats.TryGetValue(name, out v); return v; }
		public void SetTextureOffset(string name, Vector2 offset) { offsets[name] = offset; }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public override string ToString() { return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	}

	public struct Quaternion
	{
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
		public static Color black { get { return new Color(0f, 0f, 0f, 1f); } }
		public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }
		public static Color green { get { return new Color(0f, 1f, 0f, 1f); } }
		public static Color blue { get { return new Color(0f, 0f, 1f, 1f); } }
		public static Color yellow { get { return new Color(1f, 0.92f, 0.016f, 1f); } }
		public static Color cyan { get { return new Color(0f, 1f, 1f, 1f); } }

		/// <summary>
		/// Gives a matching colour's name, ignoring alpha, or bare RGB values. Unity's
		/// Color.ToString gives RGBA values instead.
		/// </summary>
		public override string ToString()
		{
			string[] names = { "white", "black", "red", "green", "blue", "yellow", "cyan" };
			Color[] colors = { white, black, red, green, blue, yellow, cyan };
			for (int i = 0; i < names.Length; i++)
				if (colors[i].r == r && colors[i].g == g && colors[i].b == b) return names[i];
			return "(" + r + ", " + g + ", " + b + ")";
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	// The immediate-mode GUI: what OnGUI draws this frame is kept in drawn; a button reports a press
	// that the host queued for its text.
	public static class GUI
	{
		public static List<string> drawn = new List<string>();
		internal static List<string> pressed = new List<string>();

		public static void Press(string text) { pressed.Add(text); }
		public static void Label(Rect position, string text) { drawn.Add(text); }

		public static bool Button(Rect position, string text)
		{
			drawn.Add("[" + text + "]");
			return pressed.Remove(text);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("ERROR: " + message); }
	}

	// Kept in memory for the process, as the device keeps them between launches.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static string GetString(string key) { object v; return prefs.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Mathf
	{
		public static float Sin(float f) { return (float)Math.Sin(f); }
	}

	public static class Application
	{
		public static string levelToLoad;
		public static bool quit;
		public static void OpenURL(string url) { Debug.Log("open link: " + url); }
		/// <summary>
		/// Unity ends the player here, but this stub only sets the flag, and the run carries on.
		/// </summary>
		public static void Quit() { quit = true; Debug.Log("application quit"); }
		public static void LoadLevel(string name) { levelToLoad = name; Debug.Log("load level: " + name); }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier
		{
			// The id is derived from the machine name's hash, not from the device hardware as in
			// Unity.
			get { return ((uint)Environment.MachineName.GetHashCode()).ToString("x8") + "0000"; }
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The width is fixed at 800 and can be set here. Unity reports the real screen width
		/// through a read-only property.
		/// </summary>
		public static int width = 800;
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class RuntimeAnimatorController : Object
	{
	}

	public class Animator : Component
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		// There is no animation to play here.
		public void SetTrigger(string name) { }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		/// <summary>
		/// isPlaying changes only through Play and Stop. In Unity it also turns false when the clip
		/// ends.
		/// </summary>
		public bool isPlaying;
		public void Play() { isPlaying = true; Debug.Log("music plays: " + clip.name); }
		public void Stop() { isPlaying = false; Debug.Log("music stops: " + clip.name); }
		public void PlayOneShot(AudioClip sound) { Debug.Log("sound: " + sound.name); }
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	// The Java bridge: there is no Java here, so these keep what they are given.
	public class AndroidJavaObject
	{
		public string className;
		public object[] args;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; this.args = args; }
		/// <summary>
		/// Always gives the type's default value. Unity reads the named static field from Java.
		/// </summary>
		public T GetStatic<T>(string fieldName) { return default(T); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public class AndroidJavaProxy
	{
		public string javaInterface;
		public AndroidJavaProxy(string javaInterface) { this.javaInterface = javaInterface; }
	}
}
