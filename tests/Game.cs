using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds the scenes with the example's builders, drives them with its commands and keeps what was printed.
public abstract class Game {
	protected StringWriter output = new StringWriter();

	protected Game() {
		Console.SetOut(output);
		PlayerFire.isPause = false;
		Engine.quit = false;
		Engine.BuildScene = Scenes.Build;
		PlayerPrefs.SetString("SoundOn", "True");
	}

	protected static void Do(params string[] commands) { foreach (string c in commands) Program.Command(c); }

	// Any object of the scene, active or not.
	protected static GameObject Find(string name) { return Engine.objects.First(o => o.name == name); }

	protected static bool Active(string name) { return Find(name).activeInHierarchy; }

	protected static void Place(string name, float x, float z) { Find(name).transform.position = new Vector3(x, 0, z); }

	// Runs frames, holding F when fire is set, until the condition holds, then one frame with F up.
	protected static void Until(Func<bool> done, bool fire = false) {
		if (fire) Input.keys.Add(KeyCode.F);
		for (int i = 0; i < 3000 && !done(); i++) Engine.Frame();
		Input.keys.Remove(KeyCode.F);
		Engine.Frame();
		Assert.True(done());
	}
}
