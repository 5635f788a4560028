// Stand-in for Unity's window, keyboard and mouse: reads one command a line and prints the screen after each wait.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class ConsolePlayer
	{
		// Scene 0 is built, one frame runs, and then the player's commands
		public static void Play (TextReader input)
		{
			Engine.Load(0);
			Console.WriteLine(Do("wait"));
			string line;
			while (!Engine.quit && (line = input.ReadLine()) != null) {
				string answer = Do(line);
				if (answer != null)
					Console.WriteLine(answer);
			}
		}

		/// <summary>
		/// Carries out one command; a wait gives the screen.
		/// </summary>
		public static string Do (string command)
		{
			string[] words = command.Split(' ', 2);
			string text = words.Length > 1 ? words[1] : "";
			KeyCode key;
			bool isKey = Enum.TryParse(text, out key);
			switch (words[0]) {
			case "type":
				GUI.typed = text;
				return null;
			case "click":
				GUI.clicked = text;
				return null;
			case "down" when isKey:
				if (Input.held.Add(key))
					Input.pressed.Add(key);
				return null;
			case "up" when isKey:
				Input.held.Remove(key);
				return null;
			case "wait":
				int frames;
				if (!int.TryParse(text, out frames))
					frames = 1;
				for (int i = 0; i < frames && !Engine.quit; i++)
					Engine.Frame(i == frames - 1);
				return Engine.screen;
			}
			return "Commands: type TEXT, click TEXT, down KEY, up KEY, wait N (keys: LeftArrow, RightArrow, LeftShift, Space)";
		}

		// The GUI that the frame drew, each GUIText's text, and a map of the camera's view
		internal static string Draw ()
		{
			StringBuilder screen = new StringBuilder("----\n");
			foreach (string text in GUI.drawn)
				screen.AppendLine(text);
			char[][] map = new char[26][];
			for (int row = 0; row < 26; row++)
				map[row] = new string('.', 64).ToCharArray();
			bool drawn = false;
			foreach (GameObject gameObject in Engine.scene) {
				GUIText guiText = (GUIText) gameObject.GetComponent(typeof(GUIText));
				if (guiText != null && !string.IsNullOrEmpty(guiText.text))
					screen.AppendLine(guiText.text);
				if (gameObject.renderer == null || gameObject.GetComponent(typeof(Collider)) == null)
					continue;
				drawn = true;
				Vector3 point = Camera.main.WorldToScreenPoint(gameObject.transform.position);
				if (Engine.InView(point))
					map[Math.Min(25, (int) ((600 - point.y) / 600 * 26))][Math.Min(63, (int) (point.x / 800 * 64))] = gameObject.name[0];
			}
			if (drawn)
				foreach (char[] row in map)
					screen.AppendLine(new string(row));
			return screen.ToString();
		}
	}
}
