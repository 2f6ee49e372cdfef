/*
 * Checks the main menu, settings, quit dialog, model preview and coming soon scenes by loading a
 * scene, clicking screen coordinates and reading PlayerPrefs, AudioListener.volume, GUI.drawn,
 * Engine.quit, Application.loadedLevel and the printed output.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Game {
	[Fact]
	public void MainMenuPlaysOpensSettingsAndMoreApps() {
		PlayerPrefs.SetString("MusicOn", "True");
		Do("load 0", "wait 0.1");
		PlayButton menu = Find("MainMenu").GetComponent<PlayButton>();
		Do("click 1144 367");
		Assert.True(menu.isSetting);
		// The same settings button turns music off, setting volume to 0, and a second click turns
		// it back on, setting volume to 1.
		Do("click 492 381");
		Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
		Assert.Equal(0, AudioListener.volume);
		Do("click 492 381");
		Assert.Equal(1, AudioListener.volume);
		Do("click 786 381");
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		Do("click 954 216");
		Assert.False(menu.isSetting);
		Do("click 1016 518");
		Assert.Contains("OpenURL https://", output.ToString());
		Do("click 1016 216");
		Assert.Contains("activity indicator on", output.ToString());
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void EscapeOpensTheQuitDialogWhoseButtonsCloseItOrQuit() {
		Do("load 0", "key Escape");
		Assert.Contains(GUI.drawn, d => d.StartsWith("texture texQuit"));
		Do("click 886 468");
		Assert.DoesNotContain(GUI.drawn, d => d.StartsWith("texture texQuit"));
		Do("key Escape", "click 398 468");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void StoredFlagsStayFalseOrBecomeTrueAndTheClickSoundNeedsSoundOn() {
		PlayerPrefs.SetString("MusicOn", "False");
		// A stored "False" is kept, while any other text, here "maybe", is rewritten as "True".
		PlayerPrefs.SetString("SoundOn", "maybe");
		Do("load 0", "wait 0.1");
		Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
		Do("click 1144 367", "click 954 216");
		Assert.Contains("sound buttonClick", output.ToString());
		PlayerPrefs.SetString("SoundOn", "False");
		// Output is emptied so that the next check sees only what the last click prints.
		output.GetStringBuilder().Clear();
		Do("click 1144 367");
		Assert.DoesNotContain("sound buttonClick", output.ToString());
	}

	[Fact]
	public void PreviewShowsOneModelAtATimeAndBackHidesThemAll() {
		string[] previews = { "Heli", "Perashoot", "Jeeps", "Rocket", "Gun", "AK", "gunEnemy", "FlameThrougherEnemy", "RifleEnemy" };
		Do("load 1", "wait 0.1");
		Assert.DoesNotContain(previews, Active);
		string[][] buttons = { new[] { "1016 216", "Heli" }, new[] { "1180 324", "Jeeps" }, new[] { "1016 360", "gunEnemy" }, new[] { "1144 432", "RifleEnemy" }, new[] { "1016 504", "FlameThrougherEnemy" } };
		foreach (string[] button in buttons) {
			Do("click " + button[0]);
			// Comparing with a one element sequence shows that exactly this model is active and
			// every other preview is hidden.
			Assert.Equal(new[] { button[1] }, previews.Where(Active));
		}
		Do("click 236 108");
		Assert.True(Active("MainCamera"));
		Assert.False(Active("WeaponCamera") || Active("ArmyCamera"));
		Assert.DoesNotContain(previews, Active);
	}

	[Fact]
	public void ComingSoonFlashesItsBannerAndGoesBack() {
		string banner = "button \"\" (384, 144, 512, 288)";
		// The blank button is drawn at 0.5 s, gone at 1.5 s and back at 2.5 s, so the banner
		// blinks.
		Do("load 9", "wait 0.5");
		Assert.Contains(banner, GUI.drawn);
		Do("wait 1");
		Assert.DoesNotContain(banner, GUI.drawn);
		Do("wait 1");
		Assert.Contains(banner, GUI.drawn);
		Do("click 1152 288");
		Assert.Equal(0, Application.loadedLevel);
	}
}
