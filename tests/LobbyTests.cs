/*
 * Drives the title-screen lobby through scripted Game commands, then checks the network flags, the
 * master-server listings and the drawn controls. Listed requests the hosts registered under one
 * game-type string and returns the poll, so each test tells hosts apart by that string. Host
 * covers naming, registering, cancelling and hosting again. Join checks that only hosts of a
 * matching type get buttons, and HiddenOnPages checks that the lobby controls leave with each
 * sub-page.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LobbyTests
{
	static HostData[] Listed(string type)
	{
		MasterServer.RequestHostList(type);
		return MasterServer.PollHostList();
	}

	// Names typed (cut at 30), hosting, cancelling, then hosting again until the opponent joins
	[Fact]
	public void Host()
	{
		Game.Start();
		Game.Run("frames 1");
		// The type field gains "_X", making DR_Obtanix_140_X. The 14-character "Dungeon Runner"
		// plus 30 typed characters is cut to its first 30, "Dungeon Runner of Friday and S".
		Game.Run(Game.Click("DR_Obtanix_140"), "type _X", "click 1052 670", "type  of Friday and Saturday nights");
		Game.Run(Game.Click("Start Server"));
		Assert.True(Network.isServer);
		Assert.Equal("Dungeon Runner of Friday and S", Listed("DR_Obtanix_140_X").Single().gameName);
		Assert.Contains("Box You are the Host \n of: 'Dungeon Runner of Friday and S'\nGame Server\nBox grayBar\nBox Waiting for opponent...", Game.Screen);
		float bar = UnityEngine.Host.Drawn.First(i => i.Text == "grayBar").Rect.x;
		// Four frames move the waiting bar right by exactly one unit.
		Game.Run("frames 4");
		Assert.Equal(bar + 1, UnityEngine.Host.Drawn.First(i => i.Text == "grayBar").Rect.x);
		Game.Run(Game.Click("CANCEL\nHOSTING"));
		Assert.False(Network.isServer || Network.isClient);
		Assert.Empty(Listed("DR_Obtanix_140_X"));
		Assert.Contains("TextField DR_Obtanix_140_X\nTextField Dungeon Runner of Friday and S\nButton Start Server\nButton Refresh Hosts", Game.Screen);
		// Once an opponent joins the re-hosted game, Level1 loads.
		Game.Run(Game.Click("Start Server"), "join");
		Assert.Equal("Level1", Application.loadedLevelName);
	}

	// Only games hosted under this unique name are offered, each with its own button
	[Fact]
	public void Join()
	{
		Game.Start();
		Game.Run("frames 1");
		Game.Run("host Other Friday", Game.Click("Refresh Hosts"), "frames 1");
		Assert.DoesNotContain("Button Friday", Game.Screen);
		// The host typed "Other" stays hidden, and the two matching hosts get buttons 80 apart.
		Game.Run("host DR_Obtanix_140 Friday", "host DR_Obtanix_140 Saturday", Game.Click("Refresh Hosts"), "frames 1");
		// One button a game, one under another
		Assert.Equal(new[] { 180f, 260f }, UnityEngine.Host.Drawn.Where(i => i.Text == "Friday" || i.Text == "Saturday").Select(i => i.Rect.y));
		Game.Run(Game.Click("Friday"));
		Assert.True(Network.isClient);
		Assert.Equal("Level1", Application.loadedLevelName);
	}

	[Fact]
	public void HiddenOnPages()
	{
		Game.Start();
		Game.Run("frames 1");
		foreach (string page in new[] { "INSTRUCTIONS", "CONTROLS", "OPTIONS" })
		{
			Game.Run(Game.Click(page));
			Assert.DoesNotContain("TextField", Game.Screen);
			Assert.DoesNotContain("Start Server", Game.Screen);
			Game.Run(Game.Click("BACK TO MENU"));
			Assert.Contains("Button Start Server", Game.Screen);
		}
	}
}
