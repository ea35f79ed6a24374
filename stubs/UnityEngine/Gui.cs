// Stand-in for the Unity engine (not rebuilt here): immediate-mode GUI without rendering. What
// OnGUI draws is kept for the frame as style name, text and rect on the screen; a click the host
// queued makes the first button under it return true, once.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public class GUIStyle
	{
		public string name = "";

		// The style is named by the string, as the engine looks it up in the skin by name.
		public static implicit operator GUIStyle(string name) { return new GUIStyle { name = name }; }
	}

	public class GUISkin : Object { }

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		// Reads the size from a PNG's header; the pixels are not decoded.
		public bool LoadImage(byte[] data)
		{
			if (data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G')
			{
				return false;
			}
			width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
			height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
			return true;
		}
	}

	// pixelInset is in screen pixels, from the bottom left, as touches are.
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
	}

	public record Drawn(string kind, string style, string text, Rect rect);

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		internal static readonly List<Drawn> drawn = new List<Drawn>();
		internal static Vector2? click;
		static Vector2 origin;

		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
		public static GUISkin skin { get; set; }

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Draw("label", position, text, style);
		}

		public static bool Button(Rect position, string text)
		{
			return Button(position, text, "button");
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect onScreen = Draw("button", position, text, style);
			if (click.HasValue && onScreen.Contains(click.Value))
			{
				click = null;
				return true;
			}
			return false;
		}

		// The window's controls are placed inside its rect while its function runs.
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string title)
		{
			Draw("window", clientRect, title, "window");
			Vector2 outer = origin;
			origin = new Vector2(outer.x + clientRect.x, outer.y + clientRect.y);
			func(id);
			origin = outer;
			return clientRect;
		}

		static Rect Draw(string kind, Rect r, string text, GUIStyle style)
		{
			Vector3 a = matrix.MultiplyPoint3x4(new Vector3(origin.x + r.x, origin.y + r.y, 0));
			Vector3 b = matrix.MultiplyPoint3x4(new Vector3(origin.x + r.x + r.width, origin.y + r.y + r.height, 0));
			Rect onScreen = new Rect(a.x, a.y, b.x - a.x, b.y - a.y);
			drawn.Add(new Drawn(kind, style.name, text, onScreen));
			return onScreen;
		}
	}
}
