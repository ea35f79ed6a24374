// Stand-in for the Unity engine's player loop (not rebuilt here). This class is the stand-in's own:
// what the host (player/, or a test) calls to register levels, run frames and give keys, touches and
// clicks. Everything else in stubs/UnityEngine keeps the engine's names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float frameTime = 0.02f;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double until;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(string name, Action build)> levels = new List<(string, Action)>();
		static readonly List<Routine> routines = new List<Routine>();
		static List<MonoBehaviour> toAwake;
		static int pendingLevel = -1;
		static AsyncOperation pendingLoad;
		static int frame;

		internal static int loadedLevel = -1;
		internal static double time;

		public static readonly List<string> log = new List<string>();
		public static bool quit;

		// What OnGUI drew in the last frame.
		public static IReadOnlyList<Drawn> drawn { get { return GUI.drawn; } }

		// Forgets the levels, objects, input, preferences and time of an earlier run.
		public static void Reset()
		{
			Unload();
			levels.Clear();
			routines.Clear();
			log.Clear();
			GUI.drawn.Clear();
			Input.held.Clear();
			Input.touches.Clear();
			PlayerPrefs.ints.Clear();
			Time.timeScale = 1;
			loadedLevel = pendingLevel = -1;
			time = frame = 0;
			quit = false;
		}

		public static void AddLevel(string name, Action build) { levels.Add((name, build)); }

		// Loads a level (build index 0 for none) at once, as the host does at start.
		public static void Load(string name)
		{
			if (name == null)
			{
				Application.LoadLevel(0);
			}
			else
			{
				Application.LoadLevel(name);
			}
			LoadPending();
		}

		internal static AsyncOperation Queue(int index)
		{
			pendingLevel = index;
			return pendingLoad = new AsyncOperation();
		}

		// Unloads the level's objects and builds the queued one: all its Awakes run before any Start.
		static void LoadPending()
		{
			if (pendingLevel < 0)
			{
				return;
			}
			Unload();
			loadedLevel = pendingLevel;
			pendingLevel = -1;
			Print("level: " + levels[loadedLevel].name);
			toAwake = new List<MonoBehaviour>();
			levels[loadedLevel].build();
			List<MonoBehaviour> built = toAwake;
			toAwake = null;
			foreach (MonoBehaviour script in built)
			{
				Send(script, "Awake");
			}
			pendingLoad.isDone = true;
		}

		// Destroys every object, with its components.
		static void Unload()
		{
			foreach (GameObject o in objects)
			{
				o.destroyed = true;
				o.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
		}

		internal static void Added(Component c)
		{
			if (c is MonoBehaviour script)
			{
				if (toAwake != null)
				{
					toAwake.Add(script);
				}
				else
				{
					Send(script, "Awake");
				}
			}
		}

		internal static IEnumerable<GameObject> Active()
		{
			return objects.Where(o => o.activeInHierarchy).ToList();
		}

		internal static IEnumerable<T> All<T>()
		{
			return Active().SelectMany(o => o.components).OfType<T>().ToList();
		}

		// A live object by name, active or not.
		public static GameObject Named(string name)
		{
			return objects.Find(o => o.name == name);
		}

		// Calls a script's message by name, as the engine does; an exception is logged and the frame goes on.
		internal static void Send(MonoBehaviour script, string message, object argument = null)
		{
			MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
			{
				return;
			}
			try
			{
				method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { argument });
			}
			catch (TargetInvocationException e)
			{
				Print("exception: " + e.InnerException);
			}
		}

		static void SendAll(string message)
		{
			foreach (MonoBehaviour script in All<MonoBehaviour>())
			{
				if (script.enabled && script.started)
				{
					// Each script's OnGUI starts from the identity matrix.
					GUI.matrix = Matrix4x4.identity;
					Send(script, message);
				}
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Resume(r);
		}

		static void Resume(Routine r)
		{
			bool more;
			try
			{
				more = r.body.MoveNext();
			}
			catch (Exception e)
			{
				Print("exception: " + e);
				more = false;
			}
			if (!more)
			{
				routines.Remove(r);
				return;
			}
			r.frame = frame;
			if (r.body.Current is WaitForSeconds wait)
			{
				r.until = time + wait.seconds;
			}
		}

		static bool Ready(Routine r)
		{
			object current = r.body.Current;
			if (current is WaitForSeconds)
			{
				return time >= r.until - 1e-4;
			}
			if (current is WWW www)
			{
				return www.isDone;
			}
			if (current is AsyncOperation operation)
			{
				return operation.isDone;
			}
			return frame > r.frame;
		}

		// One frame of 1/50 s: Start, FixedUpdate and physics (not while time stands), Update,
		// coroutines, LateUpdate, OnGUI; then the queued level loads.
		public static void Step()
		{
			foreach (MonoBehaviour script in All<MonoBehaviour>())
			{
				if (script.enabled && !script.started)
				{
					script.started = true;
					Send(script, "Start");
				}
			}
			if (Time.timeScale > 0)
			{
				SendAll("FixedUpdate");
				Physics.Step(Time.deltaTime);
			}
			SendAll("Update");
			foreach (Routine r in routines.ToList())
			{
				if (!r.owner)
				{
					routines.Remove(r);
				}
				else if (Ready(r))
				{
					Resume(r);
				}
			}
			SendAll("LateUpdate");
			GUI.drawn.Clear();
			SendAll("OnGUI");
			GUI.click = null;
			Input.down.Clear();
			Input.up.Clear();
			time += Time.deltaTime;
			frame++;
			LoadPending();
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / frameTime) && !quit; i++)
			{
				Step();
			}
		}

		public static void Press(KeyCode key)
		{
			Input.held.Add(key);
			Input.down.Add(key);
		}

		public static void Release(KeyCode key)
		{
			Input.held.Remove(key);
			Input.up.Add(key);
		}

		// A finger down on, or off, a point of the screen (pixels from the bottom left).
		public static void Touch(Vector2 point) { Input.touches.Add(point); }

		public static void Lift(Vector2 point) { Input.touches.Remove(point); }

		// Clicks a point of the screen (pixels from the top left) and runs the frame that takes it.
		public static void Click(float x, float y)
		{
			GUI.click = new Vector2(x, y);
			Step();
		}

		internal static void Print(string line)
		{
			log.Add(line);
			Console.WriteLine(line);
		}
	}
}
