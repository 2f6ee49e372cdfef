// The start: loads scene 0 and plays the game's scenes from typed commands, 30 frames a second of simulated time.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
	public static void Main() {
		// Must be set before the first Load, because Load builds every scene by calling
		// BuildScene.
		Engine.BuildScene = Scenes.Build;
		Engine.Load(0);
		string line;
		// Stops when a script calls Application.Quit, which sets Engine.quit, or when standard
		// input ends.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Command(line);
	}

	// Carries out one command line.
	public static void Command(string line) {
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// s starts at 0, so a command without its optional seconds runs exactly one frame.
		float a, b, s = 0;
		KeyCode key;
		if (w.Length >= 3 && w[0] == "click" && Number(w[1], out a) && Number(w[2], out b) && (w.Length == 3 || Number(w[3], out s))) {
			// The command's Y counts from the top, as GUI rects do, while mousePosition counts
			// from the bottom: click 100 50 stores y 670, and GUI.Button turns that back into 50.
			Input.mousePosition = new Vector3(a, Screen.height - b, 0);
			Input.mouseHeld = true;
			Run(s);
			Input.mouseHeld = false;
			// The release frame lets the frame loop record the button as up. Without it, a
			// following click would not count as a new press in GUI.Button.
			Run(0);
		}
		else if (w.Length >= 2 && w[0] == "key" && Enum.TryParse(w[1], out key) && (w.Length == 2 || Number(w[2], out s))) {
			Input.keys.Add(key);
			Run(s);
			Input.keys.Remove(key);
			// As with clicks, the frame after release drops the key from the previous-frame set,
			// so repeating the key command still triggers GetKeyDown.
			Run(0);
		}
		else if (w.Length == 2 && w[0] == "wait" && Number(w[1], out s))
			Run(s);
		else if (w.Length == 2 && w[0] == "turn" && Number(w[1], out a)) {
			GameObject player = GameObject.Find("Player");
			if (player == null) { Console.WriteLine("no active player to turn"); return; }
			Vector3 angles = player.transform.eulerAngles;
			angles.y += a;
			player.transform.eulerAngles = angles;
		}
		else if (w.Length == 2 && w[0] == "load" && Number(w[1], out a))
			Engine.Load((int)a);
		else if (w.Length == 1 && w[0] == "show")
			Show();
		else
			Console.WriteLine("usage: click X Y [S] | key NAME [S] | wait S | turn DEGREES | load N | show");
	}

	static bool Number(string text, out float value) { return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value); }

	// Runs S seconds of frames, one frame when S is 0.
	static void Run(float seconds) {
		// Seconds become frames at 30 a second, rounded: 0.5 gives 15 frames, and 0.01 rounds to 0
		// and is raised to 1.
		for (int i = Math.Max(1, (int)Math.Round(seconds * 30)); i > 0 && !Engine.quit; i--)
			Engine.Frame();
	}

	// A component's type, "off" when disabled, and an animation's playing clips.
	static string Describe(Component c) {
		if (c is Animation)
			return "Animation(" + string.Join(" ", ((Animation)c).Cast<AnimationState>().Where(s => ((Animation)c).IsPlaying(s.name)).Select(s => s.name)) + ")";
		return c.GetType().Name + ((c is Behaviour && !((Behaviour)c).enabled) || (c is Collider && !((Collider)c).enabled) ? " off" : "");
	}

	static void Show() {
		Console.WriteLine("scene " + Application.loadedLevel + ", time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + ", volume " + AudioListener.volume);
		foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
			Console.WriteLine("  " + o.name + " " + o.transform.position + " [" + string.Join(", ", o.components.Skip(1).Select(Describe)) + "]");
		foreach (string d in GUI.drawn)
			Console.WriteLine("  gui " + d);
	}
}
