/*
 * Exercises the title menu's sub-pages, the controls-page previews, the options page and the menu
 * character, each through scripted Game input after one frame. Camera reports the main camera's
 * position as Vector3.ToString text, one decimal per axis, so camera spots are compared as
 * strings. Pages also captures standard error, where sounds are logged as "sound: name" lines, and
 * counts the page turns once the original writer is back.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuScreenTests
{
	static string Camera { get { return GameObject.Find("Main Camera").transform.position.ToString(); } }

	// Each page from the title and back: flags, camera spot, labels and the page-turn sound
	[Fact]
	public void Pages()
	{
		Game.Start();
		TextWriter err = Console.Error;
		StringWriter log = new StringWriter();
		Console.SetError(log);
		// The three arrays line up by index: page i shows labels[i] and moves the camera to
		// spots[i].
		string[] pages = { "INSTRUCTIONS", "CONTROLS", "OPTIONS" };
		string[] labels = { "Box OVERVIEW: ", "Box Tools and Objects", "Box SCREEN RESOLUTION" };
		string[] spots = { "(30.0, 1.0, -10.0)", "(75.0, 1.0, -25.0)", "(-30.0, 1.0, -10.0)" };
		Game.Run("frames 1");
		for (int i = 0; i < 3; i++)
		{
			Game.Run(Game.Click(pages[i]));
			// Exactly one of the three page flags is set, the one for page i.
			Assert.Equal(new[] { i == 0, i == 1, i == 2 }, new[] { MenuScreenHUD.instructionScreen, MenuScreenHUD.controlScreen, MenuScreenHUD.optionsScreen });
			Assert.Equal(spots[i], Camera);
			Assert.Contains(labels[i], Game.Screen);
			Assert.DoesNotContain("Soltazo", Game.Screen);
			Game.Run(Game.Click("BACK TO MENU"));
			Assert.False(MenuScreenHUD.instructionScreen || MenuScreenHUD.controlScreen || MenuScreenHUD.optionsScreen);
			Assert.Equal("(0.0, 1.0, -10.0)", Camera);
			Assert.Contains("Label Soltazo", Game.Screen);
		}
		Console.SetError(err);
		// Six is two page turns, one opening and one going back, for each of the three pages.
		Assert.Equal(6, log.ToString().Split('\n').Count(l => l == "sound: pageTurn"));
	}

	// Rows are 47 points tall from y 30: hover tooltip, previews replacing each other, stats panel
	[Fact]
	public void ControlsPage()
	{
		Game.Start();
		Game.Run("frames 1");
		// With rows 47 tall from y 30, y 144 falls in row (144 - 30) / 47 = 2.4, the third row,
		// which is the barrel.
		Game.Run(Game.Click("CONTROLS"), "mouse 60 144");
		Assert.Contains("Box WoodBarrel: Contains a random", Game.Screen);
		// Row (285 - 30) / 47 = 5.4 is the demon, whose preview is kinematic and has no gravity,
		// turned 180 about y.
		Game.Run("click 60 285");
		GameObject demon = GameObject.Find("DemonPrefab(Clone)");
		Assert.True(demon.rigidbody.isKinematic && !demon.rigidbody.useGravity);
		Assert.Equal(180, demon.transform.rotation.eulerAngles.y, 1);
		Assert.Equal("(75.2, -0.2, -20.4)", demon.transform.position.ToString());
		Assert.Contains("Label Demon STATS: \nLabel When selected (in design mode), left click to create a demon to fight your opponent!\nLabel DAMAGE: \nBox 5\nLabel HEALTH\nBox 60\nLabel CHASE DISTANCE: \nBox 5\nLabel COST: \nBox 200 Gold", Game.Screen);
		Assert.DoesNotContain("RPG Mode Controls", Game.Screen);
		// Row 0 shows the shovel and removes the demon preview, so only one preview exists at a
		// time.
		Game.Run("click 60 50");
		Assert.Null(GameObject.Find("DemonPrefab(Clone)"));
		Assert.Equal("(73.8, 0.8, -22.5)", GameObject.Find("shovel(Clone)").transform.position.ToString());
		Game.Run("click 60 230");
		Assert.Equal("(74.7, -0.5, -19.0)", GameObject.Find("Chest(Clone)").transform.position.ToString());
		// Row (570 - 30) / 47 = 11.5 is the player row, which swaps in the RPG controls box.
		Game.Run("click 60 570");
		Assert.Contains("Box RPG Mode Controls: ", Game.Screen);
		Assert.Contains("Label Player(start) STATS: ", Game.Screen);
		Assert.Single(Host.Objects, o => o.name.EndsWith("(Clone)"));
	}

	// The options only store their choice until APPLY CHANGES; the controls page follows the new height
	[Fact]
	public void OptionsApply()
	{
		Game.Start();
		Game.Run("frames 1");
		Game.Run(Game.Click("OPTIONS"), "drag 60 60 200 60");
		foreach (string choice in new[] { "1280x720", "YES", "FANTASTIC" })
			Game.Run(Game.Click(choice));
		// Before APPLY CHANGES, the drag and the three clicks leave the resolution, fullscreen,
		// quality and volume as they were.
		Assert.Equal((1152, 720, false, 3, 1f), (Screen.width, Screen.height, Screen.fullScreen, QualitySettings.GetQualityLevel(), AudioListener.volume));
		Game.Run(Game.Click("APPLY CHANGES"));
		Assert.Equal((1280, 720, true, 5), (Screen.width, Screen.height, Screen.fullScreen, QualitySettings.GetQualityLevel()));
		Assert.Equal(0.798, AudioListener.volume, 3);
		// At 960 high the controls rows are 67 tall: y 200 is the barrel's row
		Game.Run(Game.Click("1280x960"), Game.Click("APPLY CHANGES"));
		Game.Run(Game.Click("CONTROLS"), "mouse 60 200");
		Assert.Contains("Box WoodBarrel: Contains a random", Game.Screen);
	}

	// A one-second idle clip is still playing 1.5 seconds in
	[Fact]
	public void MenuCharacterIdles()
	{
		Game.Start();
		Game.Run("frames 90");
		Assert.True(GameObject.Find("MenuCharacter").animation.IsPlaying("idle"));
	}
}
