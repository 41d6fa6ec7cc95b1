/*
 * Tests for the splash screen and main menu, driven by text commands: each test opens a scene by
 * index, sends waits, clicks and key presses through Game.Do, and checks the returned screen text,
 * the objects in the scene and the lines printed to the console. Printed captures those lines and
 * empties PlayerPrefs before every test.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// What the program prints, and PlayerPrefs emptied before each test.
public abstract class Printed {
	/// <summary>
	/// Gathers everything written to the console from the constructor on, so a test sees only its
	/// own output.
	/// </summary>
	StringWriter output = new StringWriter();

	/// <summary>
	/// xUnit builds a new test object for each test, so this runs before every test. Console.SetOut
	/// replaces output for the whole process, which is why parallel runs are turned off above.
	/// </summary>
	protected Printed() {
		Console.SetOut(output);
		File.Delete("playerprefs.txt");
	}

	/// <summary>
	/// Counts occurrences by splitting on the line: "x A y A" split on "A" gives three parts, so
	/// the count is 2.
	/// </summary>
	protected int Count(string line) => output.ToString().Split(line).Length - 1;
}

// The splash and main menu, through the example's scenes.
public class MenuTests : Printed {

	[Fact]
	public void SplashOpensTheMainMenuAfterThreeSeconds() {
		Game.Open(0);
		// 2.9 seconds is still short of three, and another 0.2 brings the total to 3.1, past it.
		Assert.StartsWith("[splash]", Game.Do("wait 2.9"));
		Assert.StartsWith("[mainmenu]", Game.Do("wait 0.2"));
	}

	[Fact]
	public void MainMenuHasARandomBackgroundWithItsForegroundAndABanner() {
		Game.Open(1);
		Game.Do("wait 0.1");
		var images = Object.FindObjectOfType<MAINBGRANDOM>().bgs;
		// The background and foreground sprite names must be equal once "bg" and "fg" are removed.
		Assert.Equal(images[0].sprite.name.Replace("bg", ""), images[1].sprite.name.Replace("fg", ""));
		Assert.Equal(1, Count("[ads] banner shown at top"));
	}

	[Fact]
	public void PlayHidesTheBannerAndOpensThePlayScene() {
		Game.Open(1);
		Game.Do("wait 0.1");
		Assert.StartsWith("[play]", Game.Do("click playbuttonclick"));
		Assert.Equal(1, Count("[ads] banner hidden"));
	}

	[Fact]
	public void SoundButtonTurnsTheMusicOffAndOn() {
		Game.Open(1);
		var music = Object.FindObjectOfType<mainpanelscritp>().soundobj.GetComponent<AudioSource>();
		Assert.Contains("sound=soundoff", Game.Do("click soundbutton"));
		Assert.Equal(0, music.volume);
		Assert.Contains("sound=soundon", Game.Do("click soundbutton"));
		Assert.Equal(1, music.volume);
	}

	[Theory]
	[InlineData("click quit")]
	[InlineData("escape")]
	public void QuitOrEscapeAsksToExitWithOneInterstitial(string command) {
		Game.Open(1);
		Game.Do("wait 0.1");
		Assert.EndsWith("panels=exitpanel", Game.Do(command));
		Assert.False(Object.FindObjectOfType<mainpanelscritp>().soundobj.activeInHierarchy);
		// A second escape while the exit panel is open must not bring a second interstitial.
		Game.Do("escape");
		Assert.Equal(1, Count("[ads] interstitial shown"));
		Assert.EndsWith("panels=mainpanel", Game.Do("click nobuttonclick"));
		Game.Do("click quit");
		Game.Do("click yesbuttonclick");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void ShareOpensTheStoreAddress() {
		Game.Open(1);
		Game.Do("click sharebuttonclick");
		Assert.Equal(1, Count("OpenURL itms://itunes.apple.com/"));
	}
}
