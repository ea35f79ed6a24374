// Stand-in for the Unity engine (not rebuilt here): levels, time, input, preferences, sound, movies,
// the web and the log. What the device would show or play is printed as one line instead.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Application
	{
		public static int loadedLevel { get { return Engine.loadedLevel; } }
		public static string loadedLevelName { get { return Engine.loadedLevel < 0 ? "" : Engine.levels[Engine.loadedLevel].name; } }
		public static int levelCount { get { return Engine.levels.Count; } }

		public static void LoadLevel(int index) { Engine.Queue(index); }

		public static void LoadLevel(string name) { LoadLevelAsync(name); }

		public static AsyncOperation LoadLevelAsync(string name)
		{
			int index = Engine.levels.FindIndex(l => l.name == name);
			if (index < 0)
			{
				Debug.Log("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return new AsyncOperation();
			}
			return Engine.Queue(index);
		}

		public static void OpenURL(string url) { Engine.Print("url: " + url); }

		public static void Quit()
		{
			Engine.quit = true;
			Engine.Print("quit");
		}
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	public static class Time
	{
		public static float timeScale { get; set; } = 1;
		public static float deltaTime { get { return Engine.frameTime * timeScale; } }
		public static float time { get { return (float) Engine.time; } }
	}

	/// <summary>
	/// Only three keys are defined here, at Unity's values, where Unity's enum holds every key. Any
	/// other name makes Enum.Parse fail.
	/// </summary>
	public enum KeyCode
	{
		Escape = 27,
		R = 114,
		F1 = 282
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		internal static readonly List<Vector2> touches = new List<Vector2>();

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

		public static int touchCount { get { return touches.Count; } }

		/// <summary>
		/// The fingerId is only the touch's index in the list, so lifting an earlier finger
		/// renumbers the later ones. In Unity a finger keeps its id while it stays down.
		/// </summary>
		public static Touch GetTouch(int index) { return new Touch { fingerId = index, position = touches[index] }; }
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		/// <summary>
		/// Only int values are kept, unlike Unity's PlayerPrefs, which also stores floats and
		/// strings.
		/// </summary>
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static bool HasKey(string key) { return ints.ContainsKey(key); }
		public static int GetInt(string key) { return ints.TryGetValue(key, out int value) ? value : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	// No sound data: a clip is its length alone.
	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		float end;

		// Plays until its clip's length has passed.
		public bool isPlaying { get { return Time.time < end; } }

		public void Play()
		{
			end = Time.time + (clip ? clip.length : 0);
			Engine.Print("sound: " + gameObject.name);
		}
	}

	public class Animator : Behaviour { }

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);

		public override string ToString() { return "color " + color; }
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public enum FullScreenMovieControlMode
	{
		CancelOnInput = 2
	}

	public static class Handheld
	{
		public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
		{
			Engine.Print("movie: " + path);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print("log: " + message); }
	}

	// Reads a file:// or http:// URL; an address that can't be read gives no bytes.
	public class WWW
	{
		static readonly HttpClient web = new HttpClient();
		readonly Task<byte[]> reading;

		public WWW(string url)
		{
			reading = Task.Run(() =>
			{
				try
				{
					Uri uri = new Uri(url);
					return uri.IsFile ? File.ReadAllBytes(uri.LocalPath) : web.GetByteArrayAsync(uri).Result;
				}
				catch (Exception)
				{
					return new byte[0];
				}
			});
		}

		public bool isDone { get { return reading.IsCompleted; } }
		public byte[] bytes { get { return reading.Result; } }

		public Texture2D texture
		{
			get
			{
				Texture2D t = new Texture2D(0, 0);
				t.LoadImage(bytes);
				return t;
			}
		}
	}
}
