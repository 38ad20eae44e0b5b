using UnityEngine;

public static partial class Levels
{
	static readonly string[] placeable = { "AttackingSkeleton", "DemonPrefab", "RedDragon", "RockMonsterPrefab", "stoneMonster",
		"BearTrap", "CrudeBomb", "Chest", "WoodBarrel", "Dirt" };
	static readonly int[] costs = { 150, 200, 400, 200, 200, 50, 75, 50, 50, 0 };

	// The game: two copies of a 25 x 25 floor of 2-unit blocks, the right one (x 0.5 to 48.5) run by
	// the server and the left one (86.66 further left) by the client; each side designs the copy
	// that the other runs.
	static void Level1()
	{
		GameObject terrain = Make("Terrain", new Vector3(-19, -2, 25));
		terrain.layer = 8;
		Box(terrain, new Vector3(140, 2, 54));

		GameObject rpgCam = Make("First Person Controller", Vector3.zero);
		Add<Camera>(rpgCam);
		Add<AudioListener>(rpgCam);
		Add<FirstPersonController>(rpgCam);
		GameObject strategyCam = Make("Design Camera", new Vector3(24, 5, 20));
		Camera designView = Add<Camera>(strategyCam);
		Add<AudioListener>(strategyCam);
		Add<MouseOrbit>(strategyCam).targetPosition = new Vector3(24, 0, 24);

		// The goal at the end cell of each copy; a torch under a block of the right copy (dark until
		// dug), and one in an open cell beside the client's spawn (lit and flickering from the start).
		Box(Make("Goal", new Vector3(0.5f, 0, 24.5f)), new Vector3(2, 2, 2), true);
		Box(Make("Goal", new Vector3(-38.16f, 0, 24.5f)), new Vector3(2, 2, 2), true);
		Torch(new Vector3(-86.16f, 0, 22.5f));
		Torch(new Vector3(42.5f, 0, 24.5f));

		CreateWorld world = Add<CreateWorld>(Make("CreateWorld", Vector3.zero));
		GameObject dirt = Block("Dirt");
		Add<CostScript>(dirt).Cost = 0;
		world.prefab = Prefab(dirt).transform;
		world.prefab1 = Prefab(Block("Dirt2")).transform;
		world.playerEverything = Prefab(Player());
		world.ServerPlayerSpawnLocation = Make("ServerPlayerSpawnLocation", new Vector3(48.5f, 0, 24.5f)).transform;
		world.ClientPlayerSpawnLocation = Make("ClientPlayerSpawnLocation", new Vector3(-86.16f, 0, 24.5f)).transform;
		world.firstPersonCamera = rpgCam.transform;
		world.DesignModeCamera = strategyCam.transform;

		SwitchScript switcher = Add<SwitchScript>(Make("SwitchScript", Vector3.zero));
		Add<AudioSource>(switcher.gameObject);
		switcher.rpgCam = rpgCam;
		switcher.strategyCam = strategyCam;

		HUD hud = Add<HUD>(Make("HUD", Vector3.zero));
		Textures(hud);
		hud.enemyIcons = Art("skeletonIcon", "demonIcon", "dragonIcon", "rockIcon", "stoneIcon");
		hud.trapIcons = Art("bearTrapIcon", "bombIcon");
		hud.powerupIcons = Art("chestIcon", "barrelIcon", "dirtIcon");
		hud.DRSkin = Skin("DRSkin");
		hud.arial = new Font { name = "arial" };
		hud.dungeon = new Font { name = "dungeon" };

		Dig dig = Add<Dig>(Make("Dig", Vector3.zero));
		Add<AudioSource>(dig.gameObject);
		dig.mainCamera = designView;

		PlaceObject place = Add<PlaceObject>(Make("PlaceObject", Vector3.zero));
		place.mainCamera = designView;
		place.gridSpacing = 2;
		place.placedObjects = new GameObject[placeable.Length];
		place.hoverObjects = new GameObject[placeable.Length];
		for (int i = 0; i < placeable.Length; i++)
		{
			place.placedObjects[i] = i == 9 ? dirt : Prefab(Placed(i));
			place.hoverObjects[i] = Prefab(Hover(placeable[i] + " Hover"));
		}

		DirtAndStone atlas = Add<DirtAndStone>(Make("DirtAndStone", Vector3.zero));
		atlas.AllCubeTextures = Art("dirtTexture", "stoneTexture");
		atlas.TextureAtlas = Art("TextureAtlas");

		// As the client, the floor that the server's CreateWorld Network.Instantiates arrives once
		// this side's level runs: here, in its first frame.
		if (Network.isClient)
		{
			ServerFloor floor = Add<ServerFloor>(Make("ServerFloor", Vector3.zero));
			floor.dirt = world.prefab.gameObject;
			floor.dirt2 = world.prefab1.gameObject;
		}
	}

	// The server's floor: both copies, with gaps at the spawns; the border and every other block
	// Dirt, the rest Dirt2.
	class ServerFloor : MonoBehaviour
	{
		public GameObject dirt, dirt2;

		void Update()
		{
			bool even = true;
			for (int x = 0; x < 25; x++)
				for (int z = 0; z < 25; z++)
					if (x % 24 != 0 || z < 11 || z > 13)
					{
						GameObject block = even || x % 24 == 0 || z % 24 == 0 ? dirt : dirt2;
						Host.RemoteInstantiate(block, new Vector3(2 * x + 0.5f, 0, 2 * z + 0.5f));
						Host.RemoteInstantiate(block, new Vector3(2 * x + 0.5f + CreateWorld.ServerDesCamPos, 0, 2 * z + 0.5f));
						even = !even;
					}
			Destroy(gameObject);
		}
	}

	// A floor block: a 2-unit box with its grid position.
	static GameObject Block(string name)
	{
		GameObject block = Make(name, Vector3.zero);
		Box(block, new Vector3(2, 2, 2));
		Add<Renderer>(block);
		Add<GridPosition>(block);
		Add<DirtDetails>(block);
		return block;
	}

	// The player: a model with its sounds and a spear that hits while it attacks.
	static GameObject Player()
	{
		GameObject player = Make("skeletonFresh 1", Vector3.zero);
		player.tag = "Player";
		Box(player, new Vector3(1, 2, 1));
		Body(player, true);
		Clips(player, "attack", "run", "idle", "die");
		MainCharacter character = Add<MainCharacter>(player);
		Textures(character);
		character.hit = Sound(player, "hit");
		character.slash = Sound(player, "slash");
		character.lowHealthBreathing = Sound(player, "lowHealthBreathing");
		character.powerUp = Sound(player, "powerUp");
		character.barrelBuff = Sound(player, "barrelBuff");
		character.crudeBomb = Sound(player, "crudeBomb");
		character.bearTrapChains = Sound(player, "bearTrapChains");
		character.InvisibleBox = Prefab(Make("InvisibleBox", Vector3.zero));
		character.weapon = Make("spear", new Vector3(0, 0, 1), player.transform);
		character.weapon.tag = "spear";
		Box(character.weapon, new Vector3(0.3f, 0.3f, 1.2f), true);
		return player;
	}

	// What PlaceObject places, by its index: the enemies, then traps and power-ups.
	static GameObject Placed(int index)
	{
		GameObject placed = Make(placeable[index], Vector3.zero);
		Add<CostScript>(placed).Cost = costs[index];
		if (index >= 5)
		{
			Box(placed, new Vector3(1, 1, 1), true);
			return placed;
		}
		int[] health = { 20, 60, 100, 60, 11 };
		float[] chase = { 25, 5, 15, 10, 17 };
		string[] weapons = { "dagger", "Bip001 R Hand", "Bone04(mirrored)", "RightArm", "weapon_L" };
		Box(placed, new Vector3(1, 2, 1));
		Body(placed, false);
		Clips(placed, "idle", "run", "attack", "gethit", "die");
		Add<AudioSource>(placed);
		AI ai = Add<AI>(placed);
		ai.health = health[index];
		ai.CHASE_DISTANCE = chase[index];
		// The weapon is held at the side, clear of the player's spear.
		ai.weapon = Make(weapons[index], new Vector3(0.5f, 0, 0.8f), placed.transform);
		Box(ai.weapon, new Vector3(0.3f, 0.5f, 1), true);
		return placed;
	}

	// A see-through copy that follows the mouse; it meets only its own cell's block.
	static GameObject Hover(string name)
	{
		GameObject hover = Make(name, Vector3.zero);
		Add<Renderer>(hover);
		Box(hover, new Vector3(1.8f, 1.8f, 1.8f), true);
		Body(hover, true);
		Add<ObjectCollision>(hover);
		return hover;
	}

	static void Torch(Vector3 position)
	{
		// 1.5 tall on the floor: under a block its top stays below the block's, so Dig's ray and FindAt meet the block.
		GameObject torch = Make("Torch", position + new Vector3(0, -0.25f, 0));
		Box(torch, new Vector3(1, 1.5f, 1), true);
		Body(torch, true);
		LightSwitch lightSwitch = Add<LightSwitch>(torch);
		lightSwitch.light = Make("Light", position + Vector3.up, torch.transform);
		Add<Light>(lightSwitch.light);
		lightSwitch.flame = Make("Flame", position + Vector3.up, torch.transform);
		Add<Light>(lightSwitch.flame);
		Add<flicker>(lightSwitch.flame).lantern = lightSwitch.flame;
	}
}
