using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CastleTests
{
	static void Open()
	{
		Game.Start();
		Game.Run("frames 1");
		Game.Run(Game.Click("OPENING SCENE"));
		Assert.Equal("Castle", Application.loadedLevelName);
	}

	// The four lines show in order, then End dims the light out and MenuScreen loads.
	[Fact]
	public void CutscenePlaysToMenu()
	{
		Open();
		Light light = GameObject.Find("World Light").light;
		var lines = new List<string>();
		for (int i = 0; i < 3000 && Application.loadedLevelName == "Castle"; i++)
		{
			Game.Run("frames 1");
			string line = Host.Drawn.Where(d => d.Kind == "Label").Select(d => d.Text.Substring(0, 12)).FirstOrDefault();
			if (line != null && (lines.Count == 0 || lines[^1] != line))
				lines.Add(line);
			if (lines.Count < 4)
				Assert.Equal(1f, light.intensity);
		}
		Assert.Equal(new[] { "I am an arch", "And what is ", "I am a dunge", "Is that so.." }, lines);
		Assert.True(light.intensity <= 0);
		Assert.Equal("MenuScreen", Application.loadedLevelName);
		Game.Run("frames 1");
		Assert.Contains("Button OPENING SCENE", Game.Screen);
	}

	// SKIP CUTSCENE goes back to the menu on the click.
	[Fact]
	public void SkipLoadsMenu()
	{
		Open();
		Game.Run("frames 50");
		Game.Run(Game.Click("SKIP CUTSCENE"));
		Assert.Equal("MenuScreen", Application.loadedLevelName);
	}

	// The stone monster paces between its points, turning round at each end.
	[Fact]
	public void StoneMonsterPaces()
	{
		Open();
		Transform monster = GameObject.Find("stoneMonster").transform;
		var turns = new List<float>();
		float facing = monster.forward.x;
		for (int i = 0; i < 500; i++)
		{
			Game.Run("frames 1");
			Assert.InRange(monster.position.x, 3f, 5f);
			if (Mathf.Sign(monster.forward.x) != Mathf.Sign(facing))
				turns.Add(monster.position.x);
			facing = monster.forward.x;
		}
		Assert.True(turns.Count >= 3);
		for (int i = 0; i < turns.Count; i++)
			Assert.InRange(turns[i], i % 2 == 0 ? 4.9f : 3f, i % 2 == 0 ? 5f : 3.1f);
	}
}
