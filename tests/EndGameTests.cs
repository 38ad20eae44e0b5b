/*
 * Tests the EndGame level. The level is reached either as host (Start Server, then the opponent
 * joins) or as client, and is then loaded directly with MainCharacter.ServerPlayerIsWinner already
 * set. The tests check the winner label, what MAIN MENU does to networking and to the master
 * server listing, QUIT GAME, and the timed winner and loser sequence. Listed counts the hosts the
 * master server holds under the game's type name.
 */
using UnityEngine;
using Xunit;

public class EndGameTests
{
	// Hosts from the lobby, the opponent joins (Level1), then EndGame loads.
	static void Load(bool serverWins)
	{
		Game.Start();
		Game.Run("frames 1");
		Game.Run(Game.Click("Start Server"), "join");
		EndGame(serverWins);
	}

	/// <summary>
	/// The flag is set before the load, and one frame is run so the level's objects start and draw
	/// once before a test checks them.
	/// </summary>
	static void EndGame(bool serverWins)
	{
		MainCharacter.ServerPlayerIsWinner = serverWins;
		Application.LoadLevel("EndGame");
		Game.Run("frames 1");
	}

	static int Listed()
	{
		// Gives 1 while this side hosts and 0 once it has unhosted.
		MasterServer.RequestHostList("DR_Obtanix_140");
		return MasterServer.PollHostList().Length;
	}

	[Fact]
	public void LabelFollowsWinner()
	{
		Load(true);
		Game.Run("frames 1");
		Assert.Contains("Label SERVER PLAYER WINS!", Game.Screen);
		// Changed with the level already loaded: the next frame's label follows, so the label
		// reads the flag each frame.
		MainCharacter.ServerPlayerIsWinner = false;
		Game.Run("frames 1");
		Assert.Contains("Label CLIENT PLAYER WINS!", Game.Screen);
		Assert.DoesNotContain("SERVER PLAYER", Game.Screen);
	}

	[Fact]
	public void MainMenuUnhostsAndQuitQuits()
	{
		Load(true);
		Game.Run("frames 1");
		Assert.Equal(1, Listed());
		Game.Run(Game.Click("MAIN MENU"));
		Assert.False(Network.isServer);
		Assert.Equal(0, Listed());
		Assert.Equal("MenuScreen", Application.loadedLevelName);
		// EndGame is loaded again with no connection so that QUIT GAME can be checked;
		// Host.QuitRequested records the quit.
		EndGame(true);
		Game.Run("frames 1");
		Assert.False(Host.QuitRequested);
		Game.Run(Game.Click("QUIT GAME"));
		Assert.True(Host.QuitRequested);
	}

	// A client disconnects and leaves the other side's host listed.
	[Fact]
	public void ClientMainMenuDisconnects()
	{
		Game.Start();
		// Registers an opponent host named Rival, which the lobby lists after Refresh Hosts;
		// clicking its button joins as client.
		Game.Run("host DR_Obtanix_140 Rival", "frames 1");
		Game.Run(Game.Click("Refresh Hosts"), "frames 1");
		Game.Run(Game.Click("Rival"));
		Assert.True(Network.isClient);
		EndGame(false);
		Game.Run("frames 1");
		Game.Run(Game.Click("MAIN MENU"));
		Assert.False(Network.isClient);
		// Leaving as client does not unhost the other side, so Rival stays listed.
		Assert.Equal(1, Listed());
		Assert.Equal("MenuScreen", Application.loadedLevelName);
	}

	// Two seconds still, then one small step a frame to the end spots; the laugh a second after the hit
	[Fact]
	public void WinnerAttacksLoserFalls()
	{
		Load(true);
		GameObject winner = GameObject.Find("Winner"), loser = GameObject.Find("Loser");
		WinnerEndGame w = winner.GetComponent<WinnerEndGame>();
		Rigidbody body = loser.rigidbody;
		Vector3 start = winner.transform.position;
		Game.Run("frames 110");
		// After 110 frames neither side has moved, and the loser's body is kinematic without
		// gravity.
		Assert.True(winner.transform.position == start && loser.transform.position.x == 0.6f && body.isKinematic && !body.useGravity);
		Game.Run("frames 20");
		Assert.True(winner.transform.position.x > start.x && winner.animation.IsPlaying("run") && loser.transform.position.x < 0.6f);
		int frames = 0;
		// Counts frames until the hit sound starts; the cap of 800 makes a missing hit fail the
		// range check rather than loop forever.
		while (!w.hit.isPlaying && frames++ < 800)
			Game.Run("frames 1");
		Assert.InRange(frames, 700, 740);
		Assert.Equal(w.endspot.position, winner.transform.position);
		Assert.True(winner.animation.IsPlaying("attack") && w.slash.isPlaying && !w.laugh.isPlaying);
		Game.Run("frames 60");
		Assert.True(w.laugh.isPlaying && !w.hit.isPlaying);
		Assert.Equal(loser.GetComponent<LoserEndGame>().endSpot.position.x, loser.transform.position.x);
		// At the end the loser's body is given to physics: gravity on, kinematic off.
		Assert.True(loser.animation.IsPlaying("die") && body.useGravity && !body.isKinematic);
	}
}
