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

	static void EndGame(bool serverWins)
	{
		MainCharacter.ServerPlayerIsWinner = serverWins;
		Application.LoadLevel("EndGame");
		Game.Run("frames 1");
	}

	static int Listed()
	{
		MasterServer.RequestHostList("DR_Obtanix_140");
		return MasterServer.PollHostList().Length;
	}

	[Fact]
	public void LabelFollowsWinner()
	{
		Load(true);
		Game.Run("frames 1");
		Assert.Contains("Label SERVER PLAYER WINS!", Game.Screen);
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
		Game.Run("host DR_Obtanix_140 Rival", "frames 1");
		Game.Run(Game.Click("Refresh Hosts"), "frames 1");
		Game.Run(Game.Click("Rival"));
		Assert.True(Network.isClient);
		EndGame(false);
		Game.Run("frames 1");
		Game.Run(Game.Click("MAIN MENU"));
		Assert.False(Network.isClient);
		Assert.Equal(1, Listed());
		Assert.Equal("MenuScreen", Application.loadedLevelName);
	}

	[Fact]
	public void WinnerAttacksLoserFalls()
	{
		Load(true);
		GameObject winner = GameObject.Find("Winner"), loser = GameObject.Find("Loser");
		Rigidbody body = loser.rigidbody;
		Assert.True(body.isKinematic && !body.useGravity && winner.transform.position.x < -0.5f);
		Game.Run("frames 1");
		WinnerEndGame w = winner.GetComponent<WinnerEndGame>();
		Assert.Equal(w.endspot.position, winner.transform.position);
		Assert.True(winner.animation.IsPlaying("attack") && w.hit.isPlaying && w.slash.isPlaying && w.laugh.isPlaying);
		Assert.Equal(loser.GetComponent<LoserEndGame>().endSpot.position.x, loser.transform.position.x);
		Assert.True(loser.animation.IsPlaying("die") && body.useGravity && !body.isKinematic);
	}
}
