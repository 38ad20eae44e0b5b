using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class RunnerTests : IDisposable
{
	const string Card = "click 897 601", Hit = "click 807 300";
	static readonly TextWriter stderr = Console.Error;
	StringWriter log;

	public void Dispose()
	{
		Console.SetError(stderr);
	}

	static GameObject Obj(string name) => Host.Objects.First(o => o.name == name);
	static GameObject Player => GameObject.Find("skeletonFresh 1(Clone)");
	static GameObject Cam => Obj("First Person Controller");
	static int Health => MainCharacter.GetHealth();
	int Count(string text) => log.ToString().Split(text).Length - 1;

	// Level1 in the role, the player log captured, then the dungeon-run card.
	void Runner(bool server = true)
	{
		if (server)
			Game.Server();
		else
			Game.Client();
		Console.SetError(log = new StringWriter());
		Game.Run(Card);
	}

	// The card swaps to runner mode, with fog; Escape and the button swap back, without, each with its sound.
	[Fact]
	public void CardSwapsModes()
	{
		Runner();
		GameObject design = Obj("Design Camera");
		Assert.True(!SwitchScript.strategyMode && Cam.activeSelf && Cam.camera.enabled && Cam.GetComponent<AudioListener>().enabled);
		Assert.True(!design.activeSelf && !design.camera.enabled && RenderSettings.fog && HUD.toolbarInt == -1);
		Game.Run("key Escape");
		Assert.True(SwitchScript.strategyMode && design.activeSelf && design.camera.enabled && design.GetComponent<AudioListener>().enabled && !RenderSettings.fog);
		Assert.True(!Cam.activeSelf && !Cam.camera.enabled);
		Game.Run(Card);
		Game.Run(Game.Click("ESCAPE to DesignMode"));
		Assert.True(SwitchScript.strategyMode && !Cam.activeSelf && HUD.toolbarInt == -1);
		Assert.Equal(4, Count("sound: SwitchScript"));
	}

	// The model follows the camera, W runs, a click attacks with the spear on, the HUD shows; no attack in design mode.
	[Fact]
	public void RunnerWalksAndAttacks()
	{
		Runner();
		Game.Run("mouse 807 601", "hold W 10");
		Vector3 cam = Cam.transform.position;
		Assert.True(Vector3.Distance(cam, new Vector3(47.5f, 0, 24.5f)) < 1e-3f && Vector3.Distance(cam + Vector3.down, Player.transform.position) < 1e-3f);
		Assert.True(Player.transform.rotation == Cam.transform.rotation && Player.animation.IsPlaying("run"));
		Collider spear = Player.GetComponent<MainCharacter>().weapon.collider;
		Game.Run("click 807 300");
		Assert.True(Player.animation.IsPlaying("attack") && spear.enabled && Count("sound: slash") == 1);
		Game.Run("frames 60");
		Assert.True(Player.animation.IsPlaying("idle") && !spear.enabled);
		Assert.True(Game.Screen.Contains("Box 100/100") && Game.Screen.Contains("Box $1000") && Game.Screen.Contains("Box 0: 01"));
		Game.Run("key Escape", "click 807 300");
		Assert.True(!CreateWorld.attacking && !Player.animation.IsPlaying("attack") && Count("sound: slash") == 1);
	}

	// Chest, barrel and bomb; the bear trap holds the player 3 s; each enemy weapon; breathing below 30, again each second.
	[Fact]
	public void PickupsTrapsAndWeapons()
	{
		Runner();
		Game.Run("remote Chest 48.5 0 24.5");
		Assert.True(Health == 110 && MainCharacter.MAX_HEALTH == 105 && GameObject.Find("Chest(Clone)") == null);
		Game.Run("remote WoodBarrel 48.5 0 24.5", "remote CrudeBomb 48.5 0 24.5");
		Assert.True(Health == 100 && MainCharacter.MAX_HEALTH == 110 && GameObject.Find("WoodBarrel(Clone)") == null && GameObject.Find("CrudeBomb(Clone)") == null);
		Assert.True(Count("sound: powerUp") == 1 && Count("sound: barrelBuff") == 1 && Count("sound: crudeBomb") == 1);
		Game.Run("remote BearTrap 48.5 0 24.5", "hold W 30");
		Assert.True(GameObject.Find("InvisibleBox(Clone)") != null && Cam.transform.position.z == 24.5f && Count("sound: bearTrapChains") == 1);
		Game.Run("frames 160", "hold W 10");
		Assert.True(GameObject.Find("InvisibleBox(Clone)") == null && Cam.transform.position.z > 25.4f);
		foreach (string enemy in new[] { "AttackingSkeleton", "DemonPrefab", "RedDragon", "RockMonsterPrefab", "stoneMonster" })
			Game.Run("remote " + enemy + " 48.5 0 24.5");
		Game.Run("frames 1");
		Assert.True(Health == 41 && Count("sound: lowHealthBreathing") == 0);
		Game.Run("remote CrudeBomb 48.5 0 25.5");
		Assert.True(Health == 26 && Count("sound: lowHealthBreathing") == 1);
		Game.Run("frames 60");
		Assert.Equal(2, Count("sound: lowHealthBreathing"));
		Assert.Equal(106.55f, Player.GetComponent<MainCharacter>().barRect.width, 1);
	}

	// At 0 health: death count, refill, spawn point, design mode; the card is locked until the rez time.
	[Fact]
	public void DeathLocksRunnerUntilRez()
	{
		Runner();
		Game.Run("hold W 10");
		for (int i = 0; i < 7; i++)
			Game.Run("remote CrudeBomb 48.5 0 25.5");
		Assert.True(HUD.deathCount == 1 && HUD.deathTimeMultiplier == 5 && Health == 100 && SwitchScript.strategyMode && !HUD.canRez);
		Assert.True(Cam.transform.position == new Vector3(48.5f, 0, 24.5f) && Player.animation.IsPlaying("die"));
		Game.Run(Card);
		Assert.True(SwitchScript.strategyMode && Game.Screen.Contains("Label Time til Rez: 4"));
		Game.Run("frames 270");
		Assert.True(SwitchScript.strategyMode && !HUD.canRez);
		Game.Run("frames 10");
		Assert.True(!SwitchScript.strategyMode && HUD.canRez);
	}

	// An opponent's enemy idles out of range, chases along the corridor, attacks, dies to spear hits and pays once.
	[Fact]
	public void OpponentEnemyFightsAndDies()
	{
		Runner();
		Game.Run("mouse 807 601", "remote DemonPrefab 48.5 0 14.5", "remote AttackingSkeleton 44.5 0 24.5");
		GameObject demon = GameObject.Find("DemonPrefab(Clone)"), e = GameObject.Find("AttackingSkeleton(Clone)");
		AI ai = e.GetComponent<AI>();
		Assert.True(demon.animation.IsPlaying("idle") && e.animation.IsPlaying("run") && e.transform.position.x > 44.5f);
		Game.Run("frames 60");
		Assert.True(e.animation.IsPlaying("attack") && ai.weapon.collider.enabled && Health == 96);
		// The chase sound played once through, not restarted each frame
		Assert.Equal(1, Count("sound: AttackingSkeleton(Clone)"));
		Game.Run(Hit);
		Assert.True(ai.health == 15 && Game.Screen.Contains("Box Enemy: 15/20"));
		for (int i = 0; i < 3; i++)
			Game.Run("frames 60", Hit);
		Vector3 dead = e.transform.position;
		Assert.True(ai.health == 0 && Game.Screen.Contains("Box $1150") && Count("RPC OnReceiveState to Others from AttackingSkeleton(Clone)") == 1);
		Game.Run("frames 30");
		Assert.True(e.transform.position == dead && e.animation.IsPlaying("die"));
		Game.Run("frames 40");
		Assert.True(GameObject.Find("AttackingSkeleton(Clone)") == null && MainCharacter.getPlayerMoney() == 1150);
	}

	// An own enemy chases the opponent's player with its weapon off; OnReceiveState makes it die in place.
	[Fact]
	public void OwnEnemyTargetsOpponent()
	{
		Game.Server();
		Game.Run("hold S 12", "key E");
		string at = Game.At(new Vector3(-38.16f, -1, 22.5f));
		Game.Run("mouse " + at, "frames 1", "click " + at);
		GameObject e = GameObject.Find("AttackingSkeleton(Clone)");
		AI ai = e.GetComponent<AI>();
		Game.Run("remote \"skeletonFresh 1\" -38.16 0 28.5", "frames 100");
		Assert.Equal("Client", Host.Objects.Last(o => o.name == "skeletonFresh 1(Clone)").tag);
		Assert.True(e.networkView.isMine && e.animation.IsPlaying("attack") && !ai.weapon.collider.enabled);
		Vector3 spot = e.transform.position;
		Game.Run("rpc AttackingSkeleton(Clone) OnReceiveState");
		Assert.True(e.animation.IsPlaying("die"));
		Game.Run("frames 70");
		Assert.True(e && e.transform.position == spot);
	}

	// Touching the goal loads EndGame, the winner set by this player's tag, in both roles.
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void GoalEndsGame(bool server)
	{
		Runner(server);
		MainCharacter.ServerPlayerIsWinner = !server;
		Cam.transform.position = new Vector3(server ? 4.5f : -42.16f, 0, 24.5f);
		Game.Run(server ? "mouse 807 601" : "mouse 987 601", "hold W 10");
		Assert.Equal("Level1", Application.loadedLevelName);
		Game.Run("hold W 20");
		Assert.True(Application.loadedLevelName == "EndGame" && MainCharacter.ServerPlayerIsWinner == server);
	}

	// Enemy weapons don't hurt in design mode; back in runner mode the same enemy's next hit does.
	[Fact]
	public void WeaponsHurtOnlyInRunnerMode()
	{
		Runner();
		Game.Run("remote AttackingSkeleton 48.5 0 27.5", "key Escape", "frames 40");
		AI ai = GameObject.Find("AttackingSkeleton(Clone)").GetComponent<AI>();
		Assert.True(SwitchScript.strategyMode && ai.weapon.collider.enabled && Health == 100);
		Game.Run(Card, "hold S 10", "frames 30");
		Assert.Equal(96, Health);
	}
}
