// The start: the host's part. Registers the levels, loads one, runs its first frame, then takes one
// command a line from stdin until it ends or the game quits.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// The first argument, if given, names the level to start in. The loop ends when stdin ends or
	/// once Application.Quit has set Engine.quit.
	/// </summary>
	public static void Main(string[] args)
	{
		Begin(args.Length > 0 ? args[0] : null);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Command(line);
		}
	}

	// Loads the named level, or build index 0 for none.
	public static void Begin(string level)
	{
		// Register appends to the level list. Without the Reset first, a second Begin would
		// register every level twice and shift the indexes.
		Engine.Reset();
		Levels.Register();
		Engine.Load(level);
		// The one frame lets Start run and the first OnGUI draw before any command is read.
		Engine.Step();
	}

	public static void Command(string line)
	{
		// Runs of spaces give no empty words, so "tap  10 20" still parses.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return;
		}
		string rest = string.Join(" ", words.Skip(1));
		try
		{
			switch (words[0])
			{
				case "tap": Engine.Click(Number(words[1]), Number(words[2])); break;
				// The pad name is the rest of the line and may hold spaces: "hold Gas Pad" puts a
				// finger at (954, 70). "release" lifts that same point.
				case "hold": Engine.Touch(PadCentre(rest)); break;
				case "release": Engine.Lift(PadCentre(rest)); break;
				case "key":
					// The key is down for exactly one frame. Its up flag is seen in the frame
					// after the Release.
					KeyCode key = Enum.Parse<KeyCode>(rest);
					Engine.Press(key);
					Engine.Step();
					Engine.Release(key);
					break;
				// Seconds are rounded to frames of 0.02, so "wait 1" runs 50 frames.
				case "wait": Engine.Run(Number(rest)); break;
				// The last three words are x, y and z, and every word between the command and them
				// is the object's name, as in "move front right collider 1 0 2".
				case "move": Named(string.Join(" ", words[1..^3])).transform.position = Point(words); break;
				case "speed": Named(string.Join(" ", words[1..^3])).rigidbody.velocity = Point(words); break;
				case "show": Show(); break;
				case "inspect": Inspect(Named(rest)); break;
				default: Console.WriteLine("unknown command: " + words[0]); break;
			}
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is NullReferenceException)
		{
			Console.WriteLine(words[0] + ": " + e.Message);
		}
	}

	/// <summary>
	/// The invariant culture makes "1.5" parse the same under any locale.
	/// </summary>
	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	static Vector3 Point(string[] words) { return new Vector3(Number(words[^3]), Number(words[^2]), Number(words[^1])); }

	static GameObject Named(string name)
	{
		GameObject o = Engine.Named(name);
		if (o == null)
		{
			throw new ArgumentException("no object named '" + name + "'");
		}
		return o;
	}

	static Vector2 PadCentre(string name)
	{
		Rect inset = Named(name).GetComponent<GUITexture>().pixelInset;
		return new Vector2(inset.x + inset.width / 2, inset.y + inset.height / 2);
	}

	static void Show()
	{
		// The score prints as 0 while no Score has been stored.
		Console.WriteLine("level " + Application.loadedLevelName + ", score " + PlayerPrefs.GetInt("Score"));
		foreach (Drawn d in Engine.drawn)
		{
			Console.WriteLine("  " + d.kind + " " + d.style + " \"" + d.text + "\" " + d.rect);
		}
	}

	static void Inspect(GameObject o)
	{
		Console.WriteLine(o.name + (o.activeSelf ? " active" : " inactive") + " at " + o.transform.position);
		foreach (Component c in o.GetComponents<Component>())
		{
			Console.WriteLine("  " + c.GetType().Name);
			foreach (MemberInfo m in c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
			{
				// Members declared on Component or Object themselves are skipped, so each
				// component lists only its own public fields and its properties without indexes.
				if (m.DeclaringType == typeof(Component) || m.DeclaringType == typeof(UnityEngine.Object))
				{
					continue;
				}
				if (m is FieldInfo f)
				{
					Console.WriteLine("    " + m.Name + ": " + f.GetValue(c));
				}
				else if (m is PropertyInfo p && p.GetIndexParameters().Length == 0)
				{
					Console.WriteLine("    " + m.Name + ": " + p.GetValue(c));
				}
			}
		}
	}
}
