// Stand-in for the Unity engine (namespace UnityEngine): only the members that src/ and the start
// call. There is no renderer, physics or editor here and objects have no parents: each stands alone.
// Loop is the stand-in's own small frame loop, driven by the start: it calls the scripts' Awake,
// OnEnable, Start and Update, runs Invoke and coroutines, mouse and key input and scene loads the
// way Unity does where the scripts rely on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objName;

		public virtual string name { get { return objName; } set { objName = value; } }
	}

	public class GameObject : Object
	{
		bool active = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			Loop.objects.Add(this);
		}

		public Transform transform { get; private set; }

		public bool activeSelf { get { return active; } }

		// Activating calls Awake once on each behaviour that has not had it, then OnEnable every time.
		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			if (value)
				foreach (Component c in components.ToArray()) Loop.enable(c);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (active) Loop.enable(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T) return (T)c;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken;

		public void StartCoroutine(IEnumerator routine)
		{
			Loop.startCoroutine(this, routine);
		}

		public void Invoke(string methodName, float time)
		{
			Loop.invokes.Add(new Loop.Call { owner = this, method = methodName, due = Loop.time + time });
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }

		public override string ToString() { return FormattableString.Invariant($"({x}, {y}, {z})"); }
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero { get { return new Vector2(0, 0); } }

		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public class Sprite : Object { }

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class Canvas : Component
	{
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class Animator : Component { }

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Time
	{
		public static float timeScale = 1f;
	}

	public enum KeyCode { K }

	public static class Input
	{
		internal static KeyCode? keyDown;
		internal static GameObject pointer;
		internal static bool mouseDown;

		public static bool GetKeyDown(KeyCode key) { return keyDown == key; }

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		// Like Unity's int overload, max is excluded.
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Mathf
	{
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
	}

	public static class Resources
	{
		// Finds Resources/<path>.* beside the program: a TextAsset gets the file's text, a Sprite only
		// its name. No file gives null.
		public static T Load<T>(string path) where T : Object
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Path.GetFileName(path);
			string[] found = Directory.Exists(dir) ? Directory.GetFiles(dir, file + ".*") : new string[0];
			if (found.Length == 0) return null;
			Object asset = typeof(T) == typeof(TextAsset) ? new TextAsset { text = File.ReadAllText(found[0]) } : new Sprite();
			asset.name = file;
			return asset as T;
		}
	}

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public class AsyncOperation
	{
		internal string scene;

		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
		public bool allowSceneActivation;
	}

	public static class Application
	{
		public static NetworkReachability internetReachability
		{
			get { return NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
		}

		// Nothing here opens a store or a browser: the address is printed.
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }

		public static AsyncOperation LoadLevelAsync(string name)
		{
			Loop.loading = new AsyncOperation { scene = name };
			return Loop.loading;
		}
	}

	public static class Loop
	{
		internal class Call { public MonoBehaviour owner; public string method; public float due; }

		class Routine { public MonoBehaviour owner; public IEnumerator body; public float until; public int frame; }

		public const float frameTime = 0.02f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Call> invokes = new List<Call>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<MonoBehaviour> starting = new List<MonoBehaviour>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static GameObject mouseUp;
		static int frameCount;
		internal static float time;
		internal static AsyncOperation loading;

		public static string sceneName { get; private set; }

		public static void registerScene(string name, Action build) { scenes[name] = build; }

		// Drops the old scene's objects, with their waiting calls, and builds the new one.
		public static void loadScene(string name)
		{
			objects.Clear();
			invokes.Clear();
			routines.Clear();
			starting.Clear();
			loading = null;
			sceneName = name;
			scenes[name]();
		}

		public static GameObject find(string name)
		{
			GameObject found = objects.Find(o => o.name == name);
			if (found == null) throw new ArgumentException("no object " + name);
			return found;
		}

		// The first component of that type in the scene, on an active object or not.
		public static Component findComponent(Type type, GameObject on = null)
		{
			foreach (GameObject o in on == null ? objects : new List<GameObject> { on })
				foreach (Component c in o.components)
					if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public static void pressKey(KeyCode key) { Input.keyDown = key; }

		public static void press(GameObject obj)
		{
			Input.mouseDown = true;
			Input.pointer = obj;
		}

		public static void release(GameObject obj)
		{
			mouseUp = obj;
			Input.pointer = obj;
		}

		// One frame: mouse events, pending Starts, Updates of active objects, then time goes on by
		// frameTime scaled by Time.timeScale and due Invokes, coroutines and scene loads run.
		public static void frame()
		{
			frameCount++;
			if (Input.mouseDown) send(Input.pointer, "OnMouseDown");
			if (mouseUp != null) send(mouseUp, "OnMouseUp");
			foreach (MonoBehaviour b in starting.ToArray())
			{
				if (!b.gameObject.activeSelf) continue;
				starting.Remove(b);
				call(b, "Start");
			}
			foreach (GameObject o in objects.ToArray())
				if (o.activeSelf) send(o, "Update");
			time += frameTime * Time.timeScale;
			foreach (Call c in invokes.ToArray())
			{
				if (c.due > time) continue;
				invokes.Remove(c);
				call(c.owner, c.method);
			}
			foreach (Routine r in routines.ToArray())
				if (r.frame < frameCount && r.until <= time && r.owner.gameObject.activeSelf && !step(r)) routines.Remove(r);
			Input.keyDown = null;
			Input.mouseDown = false;
			Input.pointer = mouseUp = null;
			if (loading == null) return;
			if (loading.progress < 1) loading.progress = Math.Min(1f, loading.progress + 0.25f);
			else
			{
				loading.isDone = true;
				if (loading.allowSceneActivation) loadScene(loading.scene);
			}
		}

		internal static void enable(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null) return;
			if (!b.awoken)
			{
				b.awoken = true;
				starting.Add(b);
				call(b, "Awake");
			}
			call(b, "OnEnable");
		}

		internal static void startCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			if (step(r)) routines.Add(r);
		}

		static bool step(Routine r)
		{
			if (!r.body.MoveNext()) return false;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.until = time + (wait == null ? 0 : wait.seconds);
			r.frame = frameCount;
			return true;
		}

		static void send(GameObject o, string method)
		{
			foreach (Component c in o.components.ToArray())
				if (c is MonoBehaviour) call((MonoBehaviour)c, method);
		}

		// Like Unity, an exception in a script is printed and the frame goes on.
		static void call(MonoBehaviour b, string method)
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try
			{
				if (m != null) m.Invoke(b, null);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}
	}
}
