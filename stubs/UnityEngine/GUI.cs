// Stand-in of the Unity engine (not the engine): the immediate GUI with no renderer, and the value types.
using System.Collections.Generic;

namespace UnityEngine
{
	// What a frame draws is kept in Engine.Drawn for the host to print
	public static class GUI
	{
		public static GUISkin skin;
		static readonly Stack<Rect> groups = new ();

		static Rect group => groups.Count > 0 ? groups.Peek () : new Rect (0, 0, Screen.width, Screen.height);

		static Rect OnScreen (Rect r) => new Rect (r.x + group.x, r.y + group.y, r.width, r.height);

		static void Draw (string kind, Rect r, string what) => Engine.Drawn.Add (kind + " " + r + " " + what);

		public static void BeginGroup (Rect position, string text, GUIStyle style)
		{
			var r = OnScreen (position);
			Draw (style.name, r, text);
			groups.Push (r);
		}

		public static void EndGroup () => groups.Pop ();

		// True in the frame in which the host clicks inside it and inside its group
		public static bool Button (Rect position, Texture image)
		{
			var r = OnScreen (position);
			Draw ("Button", r, image.name);
			return Engine.Click && r.Contains (Engine.Mouse) && group.Contains (Engine.Mouse);
		}

		public static void Label (Rect position, Texture image) => Draw ("Label", OnScreen (position), image.name);

		public static void Label (Rect position, string text, GUIStyle style) =>
			Draw ("Label", OnScreen (position), text + " " + style.normal.textColor + " size " + style.fontSize);

		internal static Vector2 InGroup (Vector2 p) => new Vector2 (p.x - group.x, p.y - group.y);
	}

	public class GUIStyle
	{
		public string name;
		public int fontSize;
		public GUIStyleState normal = new ();

		public static implicit operator GUIStyle (string name) => new GUIStyle { name = name };
	}

	public class GUIStyleState { public Color textColor; }

	public class Event
	{
		// The host's mouse, in the coordinates of the current GUI group
		public Vector2 mousePosition;
		public static Event current => new Event { mousePosition = GUI.InGroup (Engine.Mouse) };
	}

	public record struct Vector2 (float x, float y);
	public record struct Vector3 (float x, float y, float z);
	public record struct Quaternion;

	public record struct Color (float r, float g, float b, float a)
	{
		public static Color red => new (1, 0, 0, 1);
	}

	public record struct Rect (float x, float y, float width, float height)
	{
		public bool Contains (Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
		public override string ToString () => $"({x}, {y}, {width}, {height})";
	}
}
