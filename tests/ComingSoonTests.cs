using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ComingSoonTests {
	[Fact]
	public void BackLoadsTheMainMenu() {
		Engine.BuildScene = n => { };
		Engine.Load(9);
		h screen = new GameObject("ComingSoon").AddComponent<h>();
		screen.bg = new Texture("bg", 64, 64);
		screen.mySkin = new GUISkin { customStyles = new GUIStyle[6] };
		Engine.Frame();
		Assert.Contains(GUI.drawn, d => d.StartsWith("texture bg"));
		Input.mousePosition = new Vector3(1152, 720 - 288, 0);
		Input.mouseHeld = true;
		Engine.Frame();
		Input.mouseHeld = false;
		Assert.Equal(0, Application.loadedLevel);
	}
}
