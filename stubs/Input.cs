// Stand-in for Unity's Input, immediate-mode GUI and Application: what the console player does is what they answer.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
		// Keys held since the start of this frame
		internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>();

		public static float GetAxis (string axisName)
		{
			return (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0);
		}

		public static bool GetKey (KeyCode key)
		{
			return held.Contains(key);
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return pressed.Contains(key);
		}
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Color backgroundColor;
		public static Color contentColor;

		// What the player did before this frame: a button clicked, a text typed
		internal static string clicked;
		internal static string typed;
		// What this frame's OnGUI calls drew
		internal static List<string> drawn = new List<string>();

		public static void Label (Rect position, string text)
		{
			drawn.Add(text);
		}

		public static bool Button (Rect position, string text)
		{
			drawn.Add("[" + text + "]");
			return text == clicked;
		}

		public static string TextField (Rect position, string text)
		{
			if (typed != null)
				text = typed;
			drawn.Add("> " + text);
			return text;
		}
	}

	public static class Application
	{
		public static void LoadLevel (int index)
		{
			Engine.pending = index;
		}

		public static void Quit ()
		{
			Engine.quit = true;
		}
	}
}
