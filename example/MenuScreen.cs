/*
 * Builds the menu level and hands it to MenuScreenHUD: the camera with four page spots, skins,
 * fonts, the page-turn sound, and twelve toolbar icons with twelve display prefabs; then the lobby
 * and an idling menu character.
 */
using UnityEngine;

public static partial class Levels
{
	// The main menu: four camera pages, the toolbar's display prefabs, the lobby and the menu
	// character.
	static void MenuScreen()
	{
		GameObject view = Make("Main Camera", new Vector3(0, 1, -10));
		Add<Camera>(view);
		Add<AudioListener>(view);

		MenuScreenHUD hud = Add<MenuScreenHUD>(Make("MenuScreenHUD", Vector3.zero));
		hud.cameraView = view;
		// This spot is where the camera starts, so the main menu page is the one seen first.
		hud.mainMenuLocation = Make("mainMenuLocation", new Vector3(0, 1, -10)).transform;
		hud.instructionLocation = Make("instructionLocation", new Vector3(30, 1, -10)).transform;
		hud.controlLocation = Make("controlLocation", new Vector3(75, 1, -25)).transform;
		hud.optionsLocation = Make("optionsLocation", new Vector3(-30, 1, -10)).transform;
		hud.DRSkin = Skin("DRSkin");
		hud.mySkin = Skin("mySkin");
		hud.arial = new Font { name = "arial" };
		hud.dungeon = new Font { name = "dungeon" };
		hud.pageTurn = Sound(hud.gameObject, "pageTurn");
		// The icons and the display names below share one order; keep both lists in step when
		// adding an entry.
		hud.toolbarIcons = Art("shovelIcon", "dirtIcon", "barrelIcon", "bombIcon", "chestIcon", "demonIcon",
			"skeletonIcon", "bearTrapIcon", "dragonIcon", "rockIcon", "stoneIcon", "knightIcon");
		string[] displays = { "shovel", "Dirt", "WoodBarrel", "CrudeBomb", "Chest", "DemonPrefab", "AttackingSkeleton",
			"BearTrap", "RedDragon", "RockMonsterPrefab", "stoneMonster", "skeletonFresh 1" };
		hud.displayObjects = new GameObject[displays.Length];
		for (int i = 0; i < displays.Length; i++)
		{
			GameObject display = Make(displays[i], Vector3.zero);
			// The creatures carry a Rigidbody.
			if (i == 5 || i == 6 || i >= 8)
				Body(display, false);
			// Prefab registers the object by name in Levels.Prefabs, which Build clears on each
			// load, so the remote command finds these only while the menu is loaded.
			hud.displayObjects[i] = Prefab(display);
		}

		NetworkSet lobby = Add<NetworkSet>(Make("NetworkSet", Vector3.zero));
		lobby.mySkin = Skin("networkSkin");
		lobby.grayBar = Art("grayBar");

		GameObject character = Make("MenuCharacter", new Vector3(2, 0, -5));
		Clips(character, "idle");
		Add<MenuPrefab>(character);
	}
}
