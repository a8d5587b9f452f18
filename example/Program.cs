using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The start: plays the engine's part. It registers the game's scenes and prefabs, loads the Menu scene, runs
/// frames, reads commands from standard input and prints the screen after each. Progress is kept in game.prefs.
/// </summary>
public static class Program
{
	const string help = "commands: tap NAME | drag NAME DX DY | back | wait SECONDS | send NAME MESSAGE [NUMBER] | show | quit";

	public static void Main()
	{
		Host.Reset();
		Register();
		Host.UsePrefsFile("game.prefs");
		Application.LoadLevel("Menu");
		Host.Run(1f);
		Console.WriteLine(help);
		Console.Write(Show());
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null) {
			Console.WriteLine("> " + line);
			Console.Write(Command(line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)));
		}
		Application.Quit();
	}

	public static void Register()
	{
		MenuScene.Register();
		RaceScene.Register();
		Sound.Register();
	}

	/// <summary>
	/// Runs one command, then 1.5 s of frames (a wait runs its own time), moving the device clock with each frame, and
	/// returns the screen.
	/// </summary>
	public static string Command(string[] words)
	{
		if (words.Length == 0) return "";
		float seconds = 1.5f;
		switch (words[0]) {
			case "tap":
				if (!Drag(words[1], 0, 0)) return "no " + words[1] + " to tap\n";
				break;
			case "drag":
				if (!Drag(words[1], float.Parse(words[2]), float.Parse(words[3]))) return "no " + words[1] + " to drag\n";
				break;
			case "back":
				Host.keyDown = KeyCode.Escape;
				break;
			case "wait":
				seconds = float.Parse(words[1]);
				break;
			case "send":
				var target = GameObject.Find(words[1]);
				if (!target) return "no " + words[1] + "\n";
				if (words.Length > 3) target.SendMessage(words[2], int.Parse(words[3]));
				else target.SendMessage(words[2]);
				break;
			case "show":
				seconds = 0f;
				break;
			case "quit":
				Application.Quit();
				return "";
			default:
				return help + "\n";
		}
		for (float t = 0f; t < seconds - 0.0001f; t += Host.frameTime) Frame();
		return Show();
	}

	/// <summary>One frame, by which the device clock moves too.</summary>
	static void Frame()
	{
		DataManager.clockOffset += TimeSpan.FromSeconds(Host.frameTime);
		Host.Frame();
	}

	/// <summary>Presses the named touchable object, moves the finger by dx, dy pixels over a few frames and lifts it.</summary>
	public static bool Drag(string name, float dx, float dy)
	{
		var touchable = Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(b => b.name == name && (b is Touchable || b is MultiTouchable));
		if (!touchable) return false;
		var go = touchable.gameObject;
		var start = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		Input.mousePosition = start;
		go.SendMessage("OnMouseDown");
		for (int i = 1; i <= 5 && (dx != 0 || dy != 0); i++) {
			Input.mousePosition = start + new Vector3(dx, dy, 0) * (i / 5f);
			go.SendMessage("OnMouseDrag");
			Frame();
		}
		go.SendMessage("OnMouseUp");
		return true;
	}

	/// <summary>The active objects' texts, one a line, then the names of what can be tapped.</summary>
	public static string Show()
	{
		var texts = Object.FindObjectsOfType<TextMesh>().Where(t => t.text != "").Select(t => "  " + t.name + ": " + t.text.Replace("\n", " / "));
		var buttons = Object.FindObjectsOfType<MonoBehaviour>().Where(b => b is Touchable || b is MultiTouchable).Select(b => b.name).Distinct();
		return "[" + Application.loadedLevelName + "]\n" + string.Join("\n", texts) + "\n  buttons: " + string.Join(", ", buttons) + "\n";
	}
}
