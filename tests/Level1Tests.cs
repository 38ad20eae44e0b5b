/*
 * Tests Level1 as reached by Game.Server or Game.Client. It checks the world's blocks and Grid,
 * the HUD's category keys, buttons and no-place areas, the design camera's orbit, zoom and pan
 * limits, the pause menu's options and quit, texture rescaling by platform, and the dirt atlas.
 * Input goes through Game.Run commands, and results are read from static fields of HUD,
 * SwitchScript and Grid.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Level1Tests
{
	/// <summary>
	/// Every live object with that exact name.
	/// </summary>
	static GameObject[] Named(string name) { return Host.Objects.Where(o => o.name == name).ToArray(); }
	/// <summary>
	/// The three category flags in the order E, T, R (enemies, traps, power-ups).
	/// </summary>
	static bool[] Open { get { return new[] { HUD.enemiesSelected, HUD.trapsSelected, HUD.powerupsSelected }; } }

	// Each role: one player at its spawn, 619 blocks a copy, one a cell (the client's from the server), with gaps and Dirt border, Grid marked, design mode
	[Fact]
	public void Start()
	{
		// Each pass starts through Game.Start, which restores the statics, so the client pass does
		// not see the server pass's state.
		foreach (bool server in new[] { true, false })
		{
			if (server) Game.Server(); else Game.Client();
			Game.Run("frames 2");
			// Server spawn 48.5 is cell 24 of the first copy (2·24+0.5). Client spawn -86.16 is
			// cell 0 of the offset copy (0.5−86.66). z 24.5 is row 12, inside the edge gaps. Only
			// x and z of the player are compared.
			Vector3 spawn = new Vector3(server ? 48.5f : -86.16f, 0, 24.5f);
			GameObject player = Named("skeletonFresh 1(Clone)").Single();
			Assert.Equal(server ? "Server" : "Client", player.tag);
			Assert.Equal((spawn.x, spawn.z), (player.transform.position.x, player.transform.position.z));
			Assert.Equal(spawn, GameObject.Find("CreateWorld").GetComponent<CreateWorld>().firstPersonCamera.position);
			var blocks = Host.Objects.Where(o => o.name.StartsWith("Dirt") && o.name.EndsWith("(Clone)")).ToArray();
			// 1238 = 2 × 619: two 25×25 copies of 625 cells, less 6 gap cells each.
			Assert.Equal(1238, blocks.Length);
			Assert.Equal(708, blocks.Count(b => b.name == "Dirt(Clone)"));
			// The two copies differ only by x offset dx; cell (x, z) is centred at (2x+0.5+dx, 0,
			// 2z+0.5).
			foreach (float dx in new[] { 0f, -86.66f })
				for (int x = 0; x < 25; x++)
					for (int z = 0; z < 25; z++)
					{
						var at = blocks.Where(b => (b.transform.position - new Vector3(2 * x + 0.5f + dx, 0, 2 * z + 0.5f)).magnitude < 0.01f).ToArray();
						// The gaps are rows 11 to 13 at columns 0 and 24; they hold no block and
						// are false in Grid, while every other cell holds exactly one block and is
						// true.
						bool gap = (x == 0 || x == 24) && z >= 11 && z <= 13;
						Assert.Equal(gap ? 0 : 1, at.Length);
						Assert.Equal(!gap, Grid.grid[x, z]);
						// x % 24 == 0 means column 0 or 24, so every border block is plain Dirt;
						// inner cells may be either kind.
						if (!gap && (x % 24 == 0 || z % 24 == 0))
							Assert.Equal("Dirt(Clone)", at[0].name);
					}
			GameObject design = GameObject.Find("Design Camera");
			Assert.True(SwitchScript.strategyMode && HUD.shovelSelected && design.camera.enabled && design.GetComponent<AudioListener>().enabled);
			Assert.Null(GameObject.Find("First Person Controller"));
		}
	}

	// E, T and R open their category alone and close it again
	[Fact]
	public void Keys()
	{
		Game.Server();
		string[] keys = { "E", "T", "R" };
		// The toolbarInt each category opens at, its first row.
		int[] offsets = { 1, 6, 8 };
		for (int i = 0; i < 3; i++)
		{
			Game.Run("key " + keys[i], "frames 1");
			Assert.Equal(new[] { i == 0, i == 1, i == 2 }, Open);
			Assert.Equal(offsets[i], HUD.toolbarInt);
			Assert.False(HUD.shovelSelected);
		}
		// R again closes the power-ups it opened, leaving none open and toolbarInt at -1.
		Game.Run("key R", "frames 1");
		Assert.Equal(new[] { false, false, false }, Open);
		Assert.Equal(-1, HUD.toolbarInt);
	}

	// Side buttons and cards, rows, info boxes, HUD areas, shovel, clock
	[Fact]
	public void DesignHud()
	{
		Game.Server();
		Game.Run("frames 64");
		Assert.Contains("Box 0: 01", Game.Screen);
		Assert.Contains("Label Time til Rez: 0", Game.Screen);
		string[] side = { "E", "T", "R" }, cards = { "enemiesFront", "trapsFront", "powerupsFront" };
		string[] infos = { "Skeleton: ", "Bear Trap: ", "Treasure Chest: " };
		int[] offsets = { 1, 6, 8 };
		// With five enemy rows, y 440 falls in the fifth (Row(4, 5) gives 444), so toolbarInt is 1
		// + 4 = 5.
		Game.Run(Game.Click("E"), "click 200 440");
		Assert.Equal(5, HUD.toolbarInt);
		// The traps open at their first row, not at the enemies' fifth (10, a power-up)
		Game.Run("key T", "frames 1");
		Assert.Equal(6, HUD.toolbarInt);
		// Closes the traps so each loop pass starts with no category open.
		Game.Run("key T");
		for (int i = 0; i < 3; i++)
		{
			// y 270 is in the first row, which selects the category's offset; the hover shows its
			// info box.
			Game.Run(Game.Click(side[i]), "click 200 270", "mouse 200 270");
			Assert.Equal(new[] { i == 0, i == 1, i == 2 }, Open);
			Assert.Equal(offsets[i], HUD.toolbarInt);
			Assert.Contains("Box " + infos[i], Game.Screen);
			// A card click clears the row (-1); the second click selects the first row again.
			Game.Run(Game.Click(cards[i]));
			Assert.Equal(-1, HUD.toolbarInt);
			Game.Run(Game.Click(cards[i]));
			Assert.Equal(offsets[i], HUD.toolbarInt);
			Game.Run(Game.Click(side[i]));
			Assert.Equal(new[] { false, false, false }, Open);
		}
		Game.Run("mouse 700 300");
		Assert.True(HUD.canPlaceObject);
		// Each point lies in a HUD area (borders or side panels) where placing is refused.
		foreach (string at in new[] { "576 20", "20 300", "1140 300", "576 600", "300 300", "150 150", "75 300" })
		{
			Game.Run("mouse " + at);
			Assert.False(HUD.canPlaceObject);
		}
		Game.Run(Game.Click("shovelIcon"));
		Assert.True(HUD.shovelSelected);
		Game.Run(Game.Click("E"));
		Game.Run(Game.Click("shovelIcon"));
		// Picking the shovel closes the open enemy category.
		Assert.True(HUD.shovelSelected && !HUD.enemiesSelected);
		Game.Run(Game.Click("shovelSelectedIcon"));
		Assert.False(HUD.shovelSelected);
	}

	// Orbit, zoom within 0.5..15, pan, and the target clamped to each role's half
	[Fact]
	public void DesignCamera()
	{
		Game.Client();
		MouseOrbit orbit = GameObject.Find("Design Camera").GetComponent<MouseOrbit>();
		Transform cam = orbit.transform;
		Game.Run("hold W 6");
		Assert.Equal(24.71f, orbit.targetPosition.x, 2);
		Assert.Equal(24.71f, orbit.targetPosition.z, 2);
		Game.Run("orbit 1 -2");
		Assert.Equal(49.8f, cam.rotation.eulerAngles.x, 2);
		Assert.Equal(57f, cam.rotation.eulerAngles.y, 2);
		Game.Run("wheel 1");
		// The zoom clamps: one wheel step in stops at 0.5, ten steps out stop at 15.
		Assert.Equal(0.5f, (cam.position - orbit.targetPosition).magnitude, 3);
		Game.Run("wheel -10");
		Assert.Equal(15f, (cam.position - orbit.targetPosition).magnitude, 3);
		foreach (bool server in new[] { false, true })
		{
			if (server)
			{
				Game.Server();
				orbit = GameObject.Find("Design Camera").GetComponent<MouseOrbit>();
				Assert.Equal(-38f, orbit.targetPosition.x);
			}
			// Target x limits per role; z is held to 2..55 in both.
			float lo = server ? -85 : 0, hi = server ? -38 : 45;
			// Starts one unit inside the high edge, so holding D runs it onto the clamp: x ends at
			// hi and z at 2.
			orbit.targetPosition = new Vector3(hi - 1, 0, 3);
			Game.Run("hold D 12");
			Assert.Equal((hi, 2f), (orbit.targetPosition.x, orbit.targetPosition.z));
			orbit.targetPosition = new Vector3(lo + 1, 0, 54);
			Game.Run("hold A 12");
			Assert.Equal((lo, 55f), (orbit.targetPosition.x, orbit.targetPosition.z));
		}
	}

	// F1 and the pause button toggle it; options apply; quit asks, cancels, then leaves the game
	[Fact]
	public void PauseMenu()
	{
		Game.Server();
		Game.Run("key F1");
		Assert.Contains("Button QUIT TO MAIN MENU?", Game.Screen);
		Game.Run("key F1");
		Assert.DoesNotContain("QUIT TO MAIN MENU?", Game.Screen);
		Game.Run(Game.Click("F1PauseButton"));
		foreach (string option in new[] { "1280x720", "YES", "FANTASTIC", "APPLY CHANGES" })
			Game.Run(Game.Click(option));
		Assert.Equal((1280, true, 5, 0.5f), (Screen.width, Screen.fullScreen, QualitySettings.GetQualityLevel(), AudioListener.volume));
		// The HUD's rects follow the new width: the right border, now at 1215, blocks placing
		Game.Run("mouse 1250 300");
		Assert.False(HUD.canPlaceObject);
		Game.Run(Game.Click("QUIT TO MAIN MENU?"));
		Assert.Contains("Box ARE YOU SURE (QUIT)?", Game.Screen);
		// This point cancels the confirm box, so the game goes on and quit must be asked again.
		Game.Run("click 710 285");
		Assert.DoesNotContain("ARE YOU SURE", Game.Screen);
		Game.Run(Game.Click("QUIT TO MAIN MENU?"));
		Game.Run(Game.Click("YES (QUIT)"));
		// Quitting unhosts, so the master server lists no host under the game's type name.
		Assert.False(Network.isServer);
		MasterServer.RequestHostList("DR_Obtanix_140");
		Assert.Empty(MasterServer.PollHostList());
		Assert.Equal("MenuScreen", Application.loadedLevelName);
	}

	// Only in the Windows editor does the first frame rescale HUD's textures
	[Fact]
	public void TextureScaling()
	{
		foreach (bool editor in new[] { true, false })
		{
			Game.Start();
			// The platform command is sent only in the editor pass and always before the join, so
			// HUD starts with it set.
			Game.Run("click 897 510", editor ? "platform WindowsEditor" : "", "join", "frames 1");
			HUD hud = GameObject.Find("HUD").GetComponent<HUD>();
			// Outside the editor each texture keeps its 8x8 size.
			var sizes = new[] { hud.shovelIcon, hud.topBorder, hud.sideBorder, hud.enemiesBack, hud.trapsFront, hud.powerupsTopBack }.Select(t => t.width + "x" + t.height);
			Assert.Equal(editor ? "120x120 1162x70 70x730 230x194 207x172 230x240" : "8x8 8x8 8x8 8x8 8x8 8x8", string.Join(" ", sizes));
		}
	}

	// The atlas holds both textures side by side; DirtDetails follows its block's GridPosition
	[Fact]
	public void AtlasAndDetails()
	{
		Game.Server();
		Rect[] uvs = GameObject.Find("DirtAndStone").GetComponent<DirtAndStone>().AtlasUvs;
		Assert.Equal(2, uvs.Length);
		// Stone lies to the right of dirt within 0..1 and spans the full height.
		Assert.True(uvs[0].x == 0 && uvs[0].xMax <= uvs[1].x && uvs[1].xMax <= 1 && uvs[1].height == 1);
		GameObject block = GameObject.Find("Dirt2(Clone)");
		block.GetComponent<GridPosition>().x = 3;
		block.GetComponent<GridPosition>().z = 12;
		// One frame lets DirtDetails take the block's changed GridPosition.
		Game.Run("frames 1");
		DirtDetails details = block.GetComponent<DirtDetails>();
		Assert.Equal((3, 12), (details.x, details.z));
	}
}
