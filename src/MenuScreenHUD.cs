/*
 * Draws a main menu with immediate-mode GUI that switches between four pages: the title page,
 * instructions, controls and options. Three static flags pick the page, and each page button also
 * moves a camera object to a matching location. On the controls page, hovering a toolbar row shows
 * a tooltip, and clicking spawns a display prefab at a fixed point. Update then reads that
 * instance's name every frame to fill the stat fields that the controls page prints. The options
 * page stores resolution, full-screen, quality and volume choices in fields and applies them
 * together only when APPLY CHANGES is pressed.
 */
using UnityEngine;

public class MenuScreenHUD : MonoBehaviour {
	public GUISkin DRSkin;

	/// <summary>
	/// The page flags are static, so every instance shares the current page and the values outlive
	/// a scene load. The buttons always set at most one of them, and all false means the title
	/// page.
	/// </summary>
	public static bool instructionScreen = false;
	public static bool controlScreen = false;
	public static bool optionsScreen = false;

	/// <summary>
	/// When the page changes, only this object's position is copied from one of the four location
	/// transforms below; its rotation is left as it is.
	/// </summary>
	public GameObject cameraView;
	public Transform instructionLocation;
	public Transform mainMenuLocation;
	public Transform controlLocation;
	public Transform optionsLocation;

	public GUISkin mySkin;
	public Font arial;
	public Font dungeon;

	/// <summary>
	/// These are the pending resolution values, sent to Screen.SetResolution only by APPLY CHANGES.
	/// The defaults match the 1152x720 button.
	/// </summary>
	public int screenWidth = 1152;
	public int screenHeight = 720;
	public bool isFullScreen;
	/// <summary>
	/// This is the index passed to QualitySettings.SetQualityLevel. The quality buttons set 0 to 5,
	/// and the default of 3 matches the GOOD button.
	/// </summary>
	public int qualitySetting = 3;

	public AudioSource pageTurn;

	/// <summary>
	/// Holds the index SelectionGrid returns, and is fed back to it on the next draw so the
	/// highlighted row persists.
	/// </summary>
	public static int toolbarInt;
	public Texture2D[] toolbarIcons;
	/// <summary>
	/// There is one hover rectangle per icon. The controls page reads rows 0 through 11 directly,
	/// so it needs at least twelve icons.
	/// </summary>
	public Rect[] toolbarRects;


	/// <summary>
	/// These are the stats the controls page shows. Update rewrites them from the current display
	/// object's name, and they keep their last values when the name matches no case.
	/// </summary>
	public int damage;
	public int health;
	public int cost;
	public int chaseDistance;
	public string objName;
	public string info;

	/// <summary>
	/// The single display instance on the controls page. Each click on a toolbar row destroys it
	/// before a new one is created.
	/// </summary>
	private GameObject obj;
	/// <summary>
	/// The spawn point for display prefabs. Some rows move the instance elsewhere right after
	/// spawning it.
	/// </summary>
	private Vector3 displayObjectPosition = new Vector3(75.2f, -0.2f, -20.4f);
	/// <summary>
	/// Indexed in the same order as the toolbar rows. Entries 5, 6 and 8 to 11 need a Rigidbody,
	/// because their click handlers set rigidbody fields.
	/// </summary>
	public GameObject[] displayObjects;

	/// <summary>
	/// The volume slider ranges from 0 to 10. APPLY CHANGES scales it by 0.1, so the default of 5
	/// gives a listener volume of 0.5.
	/// </summary>
	public float hSliderValue = 5.0f;

	// Use this for initialization
	void Start () {
		// The controls page calls this again each time it draws, so these rectangles follow the
		// current screen height. They line up row by row with the SelectionGrid drawn at x 20, y
		// 30, with height Screen.height - 150.
		toolbarRects = new Rect[toolbarIcons.Length];
		// With no icons the loop never runs, so the division below is never reached with a zero
		// count.
		for(int i=0; i <toolbarIcons.Length; i++)
		{
			// Row height uses integer division. At a height of 720 with twelve icons it is 570 /
			// 12 = 47, so row i starts at y 30 + 47i and row 11 ends at 594. That leaves six
			// pixels at the bottom of the grid that no rectangle covers.
			toolbarRects[i] = new Rect(20, 30 + i * (( Screen.height - 150 ) / toolbarIcons.Length), 100, ( Screen.height - 150 ) / toolbarIcons.Length );
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Unity's overloaded null check also treats a destroyed instance as null, so the stats
		// stop updating once obj is destroyed.
		if (obj != null) {
		// Each check accepts both the prefab name and the name with "(Clone)", which Instantiate
		// gives its copies. These are independent ifs rather than else-ifs, but the names differ,
		// so at most one matches per frame.
		if(obj.name == "shovel" || obj.name == "shovel(Clone)") {
				objName = "Shovel";
				damage = 0;
				health = 0;
				chaseDistance = 0;
				cost = 0;
				info = "When selected (in design mode), left click to delete a section of dirt to further form the dungeon for your opponent.";
			}
			if(obj.name == "Dirt" || obj.name == "Dirt(Clone)") {
				objName = "Dirt Wall";
				damage = 0;
				health = 0;
				chaseDistance = 0;
				cost = 0;
				info = "When selected (in design mode), left click to create a section of dirt to further form the dungeon for your opponent.";
			}
			if(obj.name == "WoodBarrel" || obj.name == "WoodBarrel(Clone)") {
				objName = "Gold Barrel";
				damage = 0;
				health = 0;
				chaseDistance = 0;
				cost = 50;
				info = "When selected (in design mode), left click to create a WoodBarrel in your opponents dungeon.  If he reaches it he gets a stat-increase (or a small chance for a stat-decrease) but for giving him this, you get 5 more gold for enemy kills!";
			}
			if(obj.name == "CrudeBomb" || obj.name == "CrudeBomb(Clone)") {
				objName = "Crude Bomb";
				damage = 15;
				health = 0;
				chaseDistance = 0;
				cost = 75;
				info = "When selected (in design mode), left click to create a mine that damages the opponenent when stepped on!";
			}
			if(obj.name == "Chest" || obj.name == "Chest(Clone)") {
				objName = "Chest";
				damage = 0;
				health = 0;
				chaseDistance = 0;
				cost = 50;
				info = "When selected (in design mode), left click to create a Chest in your opponents dungeon.  If he reaches it he gets a stat-increase but for giving him this, you get 10 more gold for enemy kills!";
			}
			if(obj.name == "DemonPrefab" || obj.name == "DemonPrefab(Clone)") {
				objName = "Demon";
				damage = 5;
				health = 60;
				chaseDistance = 5;
				cost = 200;
				info = "When selected (in design mode), left click to create a demon to fight your opponent!";
			}
			if(obj.name == "AttackingSkeleton" || obj.name == "AttackingSkeleton(Clone)") {
				objName = "Basic Skeleton";
				damage = 2;
				health = 20;
				chaseDistance = 25;
				cost = 150;
				info = "When selected (in design mode), left click to create a skeleton to fight your opponent!";
			}
			if(obj.name == "BearTrap" || obj.name == "BearTrap(Clone)") {
				objName = "Bear Trap";
				damage = 0;
				health = 0;
				chaseDistance = 0;
				cost = 50;
				info = "When selected (in design mode), left click to create a bear trap that traps the opponenent in the same position for 3 seconds when stepped on!";
			}
			if(obj.name == "RedDragon" || obj.name == "RedDragon(Clone)") {
				objName = "Red Dragon";
				damage = 30;
				health = 100;
				chaseDistance = 15;
				cost = 400;
				info = "When selected (in design mode), left click to create a dragon to fight your opponent!";
			}
			if(obj.name == "RockMonsterPrefab" || obj.name == "RockMonsterPrefab(Clone)") {
				objName = "Rock Monster";
				damage = 8;
				health = 60;
				chaseDistance = 10;
				cost = 250;
				info = "When selected (in design mode), left click to create a rock monster to fight your opponent!";
			}
			if(obj.name == "stoneMonster" || obj.name == "stoneMonster(Clone)") {
				objName = "Stone Creature";
				damage = 12;
				health = 11;
				chaseDistance = 17;
				cost = 150;
				info = "When selected (in design mode), left click to create a stone creature to fight your opponent!";
			}
			// This is the same name the controls page tests to decide whether to show the movement
			// key list.
			if(obj.name == "skeletonFresh 1" || obj.name == "skeletonFresh 1(Clone)") {
				objName = "Player(start)";
				damage = 5;
				health = 100;
				chaseDistance = 0;
				cost = 0;
				info = "When selected (in design mode), if you have 0 seconds til Rez this spawns(or respawns, if after a death) you into the beginning of the dungeon youropponent made for you!";
			}
		}
	}
	
	/// <summary>
	/// OnGUI can run several times per frame, once per GUI event. The page branch is chosen once at
	/// the top, so a flag set by a button here only changes the page on the next pass.
	/// </summary>
	void OnGUI () {
		if (!instructionScreen && !controlScreen && !optionsScreen) {
			// The font, size and colour changes on DRSkin and mySkin change the shared skin
			// objects. Values set here carry over into later labels and later pages until
			// something sets them again.
			DRSkin.label.font = dungeon;
			if (GUI.Button (new Rect (50, Screen.height - 120, 150, 80), "INSTRUCTIONS")) {
				instructionScreen = true;
				controlScreen = false;
				optionsScreen = false;
				// Play restarts the page-turn clip from the start, even if it is still playing.
				pageTurn.Play ();
				cameraView.transform.position = instructionLocation.transform.position;
			}

			if (GUI.Button (new Rect (225, Screen.height - 120, 150, 80), "CONTROLS")) {
				instructionScreen = false;
				controlScreen = true;
				optionsScreen = false;
				pageTurn.Play ();
				cameraView.transform.position = controlLocation.transform.position;
			}


			if (GUI.Button (new Rect (400, Screen.height - 120, 150, 80), "OPTIONS")) {
				instructionScreen = false;
				controlScreen = false;
				optionsScreen = true;
				pageTurn.Play ();
				cameraView.transform.position = optionsLocation.transform.position;
			}

			if (GUI.Button (new Rect (575, Screen.height - 120, 150, 80), "OPENING SCENE")) {
				// The flags are cleared before loading another scene, because static values would
				// otherwise persist if this menu scene is loaded again.
				instructionScreen = false;
				controlScreen = false;
				optionsScreen = false;
				pageTurn.Play ();
				Application.LoadLevel ("Castle");
			}

			// Each title label uses the size and colour set just before it. The first three are
			// drawn at size 64 in blue, then the size is raised to 120 in red for the game title,
			// so this order must be kept.
			GUI.skin = DRSkin;
			DRSkin.label.fontSize = 64;
			DRSkin.label.normal.textColor = Color.blue;
			GUI.Label (new Rect (10, 10, Screen.width, 150), "Soltazo");
			GUI.Label (new Rect (10, 50, Screen.width, 150), "\tIn association with...");
			GUI.Label (new Rect (10, 95, Screen.width, 150), "Alsafen Productions");

			DRSkin.label.fontSize = 120;
			DRSkin.label.normal.textColor = Color.red;
			GUI.Label (new Rect (10, 160, Screen.width / 2, 500), "DUNGEON \n \t\tRUNNER");
		} else if (instructionScreen) {
			DRSkin.label.font = dungeon;
			if (GUI.Button (new Rect (50, Screen.height - 120, 150, 80), "BACK TO MENU")) {
				instructionScreen = false;
				controlScreen = false;
				optionsScreen = false;
				pageTurn.Play ();
				cameraView.transform.position = mainMenuLocation.transform.position;
			}

			if (GUI.Button (new Rect (225, Screen.height - 120, 150, 80), "CONTROLS")) {
				instructionScreen = false;
				controlScreen = true;
				optionsScreen = false;
				pageTurn.Play ();
				cameraView.transform.position = controlLocation.transform.position;
			}


			if (GUI.Button (new Rect (400, Screen.height - 120, 150, 80), "OPTIONS")) {
				instructionScreen = false;
				controlScreen = false;
				optionsScreen = true;
				pageTurn.Play ();
				cameraView.transform.position = optionsLocation.transform.position;
			}

			// The body text switches to mySkin at size 18, and the heading below switches back to
			// DRSkin, so the two skins are set in turn within one page.
			GUI.skin = mySkin;
			mySkin.label.fontSize = 18;
			GUI.Box (new Rect (10, 300, 110, 40), "OVERVIEW: ");
			GUI.Label (new Rect (120, 300, Screen.width, 120), "Dungeon Runner!  You are the new Dungeon Architect/Necromancer in town and you want to challenge" +
			          "\n the King's Dungeon Master and claim his Title!  Or you are the Dungeon Master defending your Title!  Create" +
			          "\na dungeon that will put your opponent to the test! While trying to survive his!");
			GUI.Box (new Rect (10, 400, 110, 40), "CONTROLS: ");
			GUI.Label (new Rect (120, 400, Screen.width, 120), "Design Mode: Standard 'WASD' to move the camera around! Left click the toolbar to select " +
			           "\nthe items/options and left click again on the playing field to activate that option/create that item!");
			GUI.Box (new Rect (10, 460, 110, 40), "TIPS: ");
			GUI.Label (new Rect (120, 460, Screen.width, 120), "Use the scroll wheel to zoom in in design mode!" +
			           "\nTry to balance economic items and dangerous traps+enemies while Designing!" +
			           "\nDon't die too often! Each death increases the wait time before you can respawn(rez)!" +
			           "\nReach the end of the dungeon first!  Good Luck, Have Fun!!");

			GUI.skin = DRSkin;
			// Size 100 and red overwrite the title page's last settings on the shared DRSkin for
			// the instruction heading.
			DRSkin.label.fontSize = 100;
			DRSkin.label.normal.textColor = Color.red;
			GUI.Label (new Rect (10, 10, Screen.width, Screen.height / 2), "DUNGEON RUNNER\n\tINSTRUCTIONS");
		}

		else if (controlScreen) {
			if (GUI.Button (new Rect (50, Screen.height - 120, 150, 80), "INSTRUCTIONS")) {
				instructionScreen = true;
				controlScreen = false;
				optionsScreen = false;
				pageTurn.Play ();
				cameraView.transform.position = instructionLocation.transform.position;
			}
			
			if (GUI.Button (new Rect (225, Screen.height - 120, 150, 80), "BACK TO MENU")) {
				instructionScreen = false;
				controlScreen = false;
				optionsScreen = false;
				pageTurn.Play ();
				cameraView.transform.position = mainMenuLocation.transform.position;
			}
			
			
			if (GUI.Button (new Rect (400, Screen.height - 120, 150, 80), "OPTIONS")) {
				instructionScreen = false;
				controlScreen = false;
				optionsScreen = true;
				pageTurn.Play ();
				cameraView.transform.position = optionsLocation.transform.position;
			}

		GUI.Box (new Rect(10,10,150,Screen.height-130), "Tools and Objects");
		// APPLY CHANGES may have set another height since Start, so the rows are rebuilt here.
		Start ();
		// The grid's rectangle matches the one Start divides into rows: x 20, y 30, height
		// Screen.height - 150 and one column. The hover rectangles are 100 wide against the grid's
		// 110, so the rightmost ten pixels of each button show no tooltip.
		toolbarInt = GUI.SelectionGrid (new Rect(20,30,110,Screen.height-150), toolbarInt, toolbarIcons, 1);
			// Only the first row containing the mouse is handled, because this is an else-if
			// chain. Event.current.mousePosition is in GUI coordinates, the same space as the
			// rectangles. A click is detected with Input.GetMouseButtonDown(0), which stays true
			// for the whole frame the button went down.
			if(toolbarRects[0].Contains(Event.current.mousePosition))
			{
				GUI.Box (new Rect((Screen.width * 0.8f),(Screen.height*0.1f),225,100), "Shovel Tool: Used for digging " +
					"\nout the terrain" +
					"\nCost:" +
					"\t0 Gold");
				if (Input.GetMouseButtonDown (0)) {
					// The previous display object is destroyed before the new one is made, so obj
					// only ever points to the latest instance.
					if(obj != null) Destroy(obj);
					obj = Instantiate (displayObjects[0], displayObjectPosition, Quaternion.identity) as GameObject;
					// The shovel is moved from the shared spawn point to its own spot, then tilted
					// 45 degrees backwards about the x axis.
					obj.transform.position = new Vector3 (73.76821f, .8329476f, -22.51321f);
					obj.transform.RotateAround(new Vector3 (1,0,0), -45);
				}
			} else if(toolbarRects[1].Contains(Event.current.mousePosition))
			{
				GUI.Box (new Rect((Screen.width * 0.8f),(Screen.height*0.1f),225,100), "Dirt Wall: Refill a hole" +
					"\n from when you deleted some dirt!" +
					"\n\tCost:" +
					" FREE!");
				if (Input.GetMouseButtonDown (0)) {
					if(obj != null) Destroy(obj);
					obj = Instantiate (displayObjects[1], displayObjectPosition, Quaternion.identity) as GameObject;
				}

			}else if(toolbarRects[2].Contains(Event.current.mousePosition))
			{
				GUI.Box (new Rect((Screen.width * 0.8f),(Screen.height*0.1f),225,100), "WoodBarrel: Contains a random" +
					"\n powerup!" +
					"\nCost:" +
					"\t50 Gold!" +
					"\nBonus: A small chance the opponent" +
					"\ngets a debuff" +
					"\nBonus gold for enemy kills: 5");
				if (Input.GetMouseButtonDown (0)) {
					if(obj != null) Destroy(obj);
					obj = Instantiate (displayObjects[2], displayObjectPosition, Quaternion.identity) as GameObject;
				}
			} else if(toolbarRects[3].Contains(Event.current.mousePosition))
			{
				GUI.Box (new Rect((Screen.width * 0.8f),(Screen.height*0.1f),225,100), "Crude Bomb: Explodes on the player" +
					"\nfor 15 damage!" +
					"\nCost:" +
					"\t75 Gold...");
				if (Input.GetMouseButtonDown (0)) {
					if(obj != null) Destroy(obj);
					obj = Instantiate (displayObjects[3], displayObjectPosition, Quaternion.identity) as GameObject;
				}
			} else if(toolbarRects[4].Contains(Event.current.mousePosition))
			{
				GUI.Box (new Rect((Screen.width * 0.8f),(Screen.height*0.1f),225,100), "Treasure Chest: Contains a random" +
					"\n powerup!" +
					"\nCost:" +
					"\t50 Gold!" +
					"\n\nBonus gold for enemy kills: 10");
				if (Input.GetMouseButtonDown (0)) {
					if(obj != null) Destroy(obj);
					obj = Instantiate (displayObjects[4], displayObjectPosition, Quaternion.identity) as GameObject;
					// The chest is moved to its own position and turned 70 degrees about the y
					// axis, unlike the rows that keep the default spawn point.
					obj.transform.position = new Vector3 (74.72084f, -.53175f, -19.01977f);
					obj.transform.RotateAround (new Vector3 (0,1,0), -70);
				}
			} else if(toolbarRects[5].Contains(Event.current.mousePosition))
			{
				GUI.Box (new Rect((Screen.width * 0.8f),(Screen.height*0.1f),225,100), "Demon: Summons a demon for your" +
					"\n enemy to fight" +
					"\nCost:" +
					"\t200 Gold");
				if (Input.GetMouseButtonDown (0)) {
					if(obj != null) Destroy (obj);
					obj = Instantiate (displayObjects[5], displayObjectPosition, Quaternion.identity) as GameObject;
					// The creature is turned half a turn about the y axis. Gravity is switched off
					// and the Rigidbody made kinematic, so physics does not move it away from the
					// display point.
					obj.transform.RotateAround (new Vector3 (0,1,0), 180);
					obj.rigidbody.useGravity = false;
					obj.rigidbody.isKinematic = true;
				}
			} else if(toolbarRects[6].Contains(Event.current.mousePosition))
			{
				GUI.Box (new Rect((Screen.width * 0.8f),(Screen.height*0.1f),225,100), "Skeleton: Summons a skeletal " +
					"\nswordsman to attack your opponent" +
					"\nCost:" +
					"\t150 Gold");
				if (Input.GetMouseButtonDown (0)) {
					if(obj != null) Destroy (obj);
					obj = Instantiate (displayObjects[6], displayObjectPosition, Quaternion.identity) as GameObject;
					obj.transform.RotateAround (new Vector3 (0,1,0), 180);
					obj.rigidbody.useGravity = false;
					obj.rigidbody.isKinematic = true;
				}	
			} else if(toolbarRects[7].Contains(Event.current.mousePosition))
			{
				GUI.Box (new Rect((Screen.width * 0.8f),(Screen.height*0.1f),225,100), "Bear Trap: Upon stepping near it, " +
					"\nthe player is trapped (3sec)" +
					"\nCost:" +
					"\t50 Gold...");
				if (Input.GetMouseButtonDown (0)) {
					if(obj != null) Destroy(obj);
					obj = Instantiate (displayObjects[7], displayObjectPosition, Quaternion.identity) as GameObject;
				}
			} else if(toolbarRects[8].Contains(Event.current.mousePosition))
			{
				GUI.Box (new Rect((Screen.width * 0.8f),(Screen.height*0.1f),225,100), "Red Dragon: A powerful creature." +
					"\nThere is no turning back.." +
					"\nCost:" +
					"\t400 Gold");
				if (Input.GetMouseButtonDown (0)) {
					if(obj != null) Destroy(obj);
					obj = Instantiate (displayObjects[8], displayObjectPosition, Quaternion.identity) as GameObject;
					obj.transform.RotateAround (new Vector3 (0,1,0), 180);
					obj.rigidbody.useGravity = false;
					obj.rigidbody.isKinematic = true;
				}
			} else if(toolbarRects[9].Contains(Event.current.mousePosition))
			{
				GUI.Box (new Rect((Screen.width * 0.8f),(Screen.height*0.1f),225,100), "Rock: summon a rock monster" +
					"\nfor your enemy to fight" +
					"\nCost:" +
					"\t250 Gold");
				if (Input.GetMouseButtonDown (0)) {
					if(obj != null) Destroy(obj);
					obj = Instantiate (displayObjects[9], displayObjectPosition, Quaternion.identity) as GameObject;
					obj.transform.RotateAround (new Vector3 (0,1,0), 180);
					obj.rigidbody.useGravity = false;
					obj.rigidbody.isKinematic = true;
				}
			} else if(toolbarRects[10].Contains(Event.current.mousePosition))
			{
				GUI.Box (new Rect((Screen.width * 0.8f),(Screen.height*0.1f),225,100), "Stone: summon a stone creature" +
					"\nfor your enemy to fight" +
					"\nCost:" +
					"\t150 Gold");
				if (Input.GetMouseButtonDown (0)) {
					if(obj != null) Destroy(obj);
					obj = Instantiate (displayObjects[10], displayObjectPosition, Quaternion.identity) as GameObject;
					obj.transform.RotateAround (new Vector3 (0,1,0), 180);
					obj.rigidbody.useGravity = false;
					obj.rigidbody.isKinematic = true;
				}
			}else if(toolbarRects[11].Contains(Event.current.mousePosition))
			{
				// The last row's tooltip has no cost line. Clicking it spawns the player-start
				// model, which also brings up the key list below.
				GUI.Box (new Rect((Screen.width * 0.8f),(Screen.height*0.1f),225,100), "Knight Mode: Switch from designer" +
					"\n to a Dungeon Runner!" +
					"\nRez in: 0 seconds");
				if (Input.GetMouseButtonDown (0)) {
					if(obj != null) Destroy(obj);
					obj = Instantiate (displayObjects[11], displayObjectPosition, Quaternion.identity) as GameObject;
					obj.transform.RotateAround (new Vector3 (0,1,0), 180);
					obj.rigidbody.useGravity = false;
					obj.rigidbody.isKinematic = true;
				}
			}

			if(obj != null) {
				// The movement key list is shown only while the display object is the player-start
				// model, tested by the same two names Update uses.
				if(obj.name == "skeletonFresh 1" || obj.name == "skeletonFresh 1(Clone)") {
					GUI.skin = mySkin;
					mySkin.box.fontSize = 20;
					mySkin.label.fontSize = 18;
					GUI.Box (new Rect(Screen.width/2 + 100,250,200,40), "RPG Mode Controls: ");
					GUI.Label (new Rect(Screen.width/2 + 100,300,200,200), "'W' = Forward\t'A' = Left\n'S' = Backward\t'D' = Right\n'SPACE BAR' = Jump\n'Left Click' = Attack\n'ESC' = Back to Design Mode");
				}
			}

			// The stats panel is drawn on every pass from the fields Update filled. Before the
			// first click it shows whatever values the fields were given in the inspector.
			GUI.skin = mySkin;
			mySkin.label.fontSize = 40;
			GUI.Label (new Rect(Screen.width/2 - 225,50,450,60), objName + " STATS: ");
			mySkin.label.fontSize = 18;
			GUI.Label (new Rect(Screen.width/2 - 225,100,450,140), info);
			// Each box's text colour is set just before its pair is drawn: red for damage and
			// health, blue for chase distance, and yellow for cost.
			mySkin.box.normal.textColor = Color.red;
			GUI.Label (new Rect(Screen.width/2 - 225,250,200,40), "DAMAGE: ");
			GUI.Box (new Rect(Screen.width/2 - 50,250,100,40), damage.ToString());
			GUI.Label (new Rect(Screen.width/2 - 225,325,200,40), "HEALTH"); 
			GUI.Box (new Rect(Screen.width/2 - 50,325,100,40), health.ToString());
			mySkin.box.normal.textColor = Color.blue;
			GUI.Label (new Rect(Screen.width/2 - 225,400,200,40), "CHASE DISTANCE: ");
			GUI.Box (new Rect(Screen.width/2 - 50,400,100,40), chaseDistance.ToString());
			mySkin.box.normal.textColor = Color.yellow;
			GUI.Label (new Rect(Screen.width/2 - 225,475,200,40), "COST: ");
			GUI.Box (new Rect(Screen.width/2 - 50,475,100,40), cost + " Gold");
			// The colours are reset to white because mySkin is shared. Without this, the yellow
			// would carry over into boxes drawn with mySkin on the instructions page.
			mySkin.box.normal.textColor = Color.white;
			mySkin.label.normal.textColor = Color.white;
		}

		else {
			if (GUI.Button (new Rect (50, Screen.height - 120, 150, 80), "INSTRUCTIONS")) {
				instructionScreen = true;
				controlScreen = false;
				optionsScreen = false;
				pageTurn.Play ();
				cameraView.transform.position = instructionLocation.transform.position;
			}
			
			if (GUI.Button (new Rect (225, Screen.height - 120, 150, 80), "CONTROLS")) {
				instructionScreen = false;
				controlScreen = true;
				optionsScreen = false;
				pageTurn.Play ();
				cameraView.transform.position = controlLocation.transform.position;
			}
			
			
			if (GUI.Button (new Rect (400, Screen.height - 120, 150, 80), "BACK TO MENU")) {
				instructionScreen = false;
				controlScreen = false;
				optionsScreen = false;
				pageTurn.Play ();
				cameraView.transform.position = mainMenuLocation.transform.position;
			}

			
			GUI.skin = DRSkin;
			DRSkin.box.font = arial;
			DRSkin.box.fontSize = 20;
			// HorizontalSlider returns the value clamped to the range 0 to 10. The value is only
			// stored here; the listener volume changes on APPLY CHANGES.
			hSliderValue = GUI.HorizontalSlider(new Rect(50, 45, Screen.width/4-100, 30), hSliderValue, 0, 10); 
			GUI.Box (new Rect(20,20,Screen.width/4,50), "Volume");

			DRSkin.box.font = arial;
			DRSkin.box.fontSize = 28;
			GUI.Box (new Rect(Screen.width/2,20,Screen.width*3/5,400), "SCREEN RESOLUTION");
			
			// Each resolution button only stores a width and height pair. Nothing changes on
			// screen until APPLY CHANGES, and pressing another button before that overwrites the
			// pair.
			if(GUI.Button (new Rect(Screen.width/2+20, 60, 120,50), "1280x960")){
				screenWidth = 1280; screenHeight = 960;}
			
			if(GUI.Button (new Rect(Screen.width/2+170, 60, 120,50), "1152x864")){
				screenWidth = 1152; screenHeight = 864;}
			
			if(GUI.Button (new Rect(Screen.width/2+320, 60, 120,50), "1024x768")){
				screenWidth = 1024; screenHeight = 768;}
			
			if(GUI.Button (new Rect(Screen.width/2+20, 140, 120,50), "1800x1440")){
				screenWidth = 1800; screenHeight = 1440;}
			
			if(GUI.Button (new Rect(Screen.width/2+170, 140, 120,50), "1280x1024")){
				screenWidth = 1280; screenHeight = 1024;}
			
			if(GUI.Button (new Rect(Screen.width/2+20, 220, 120,50), "1920x1200")){
				screenWidth = 1920; screenHeight = 1200;}
			
			if(GUI.Button (new Rect(Screen.width/2+170, 220, 120,50), "1680x1050")){
				screenWidth = 1680; screenHeight = 1050;}
			
			if(GUI.Button (new Rect(Screen.width/2+320, 220, 120,50), "1440x900")){
				screenWidth = 1440; screenHeight = 900;}
			
			if(GUI.Button (new Rect(Screen.width/2+470, 220, 120,50), "1152x720")){
				screenWidth = 1152; screenHeight = 720;}
			
			if(GUI.Button (new Rect(Screen.width/2+20, 300, 120,50), "1920x1080")){
				screenWidth = 1920; screenHeight = 1080;}
			
			if(GUI.Button (new Rect(Screen.width/2+170, 300, 120,50), "1600x900")){
				screenWidth = 1600; screenHeight = 900;}
			
			if(GUI.Button (new Rect(Screen.width/2+320, 300, 120,50), "1280x720")){
				screenWidth = 1280; screenHeight = 720;}
			
			if(GUI.Button (new Rect(Screen.width/2+470, 300, 120,50), "1067x600")){
				screenWidth = 1067; screenHeight = 600;}
			
			DRSkin.label.font = arial;
			DRSkin.label.fontSize = 24;
			GUI.Label (new Rect(Screen.width/2+20, 365, 120,50), "Full Screen: ");
			
			// YES and NO only set the pending full-screen flag, which is passed to SetResolution
			// when the changes are applied.
			if(GUI.Button (new Rect(Screen.width/2+130, 365, 100,50), "YES")){
				isFullScreen = true;}
			
			if(GUI.Button (new Rect(Screen.width/2+240, 365, 100,50), "NO")){
				isFullScreen = false;}

			DRSkin.box.font = arial;
			DRSkin.box.fontSize = 28;
			GUI.Box (new Rect(20,100,Screen.width/3,400), "GRAPHICS QUALITY");
			
			// The six buttons store indices 0 to 5 in the order shown. SetQualityLevel selects by
			// position in the project's quality list, so a label only names the level it gets if
			// the list is in that order.
			if(GUI.Button (new Rect(40, 160, Screen.width/6-40,50), "FASTEST")){
				qualitySetting = 0;}
			
			if(GUI.Button (new Rect(Screen.width/6+30, 160, Screen.width/6-40,50), "FAST")){
				qualitySetting = 1;}
			
			if(GUI.Button (new Rect(40, 270, Screen.width/6-40,50), "SIMPLE")){
				qualitySetting = 2;}
			
			if(GUI.Button (new Rect(Screen.width/6+30, 270, Screen.width/6-40,50), "GOOD")){
				qualitySetting = 3;}
			
			if(GUI.Button (new Rect(40, 380, Screen.width/6-40,50), "BEAUTIFUL")){
				qualitySetting = 4;}
			
			if(GUI.Button (new Rect(Screen.width/6+30, 380, Screen.width/6-40,50), "FANTASTIC")){
				qualitySetting = 5;}

			DRSkin.button.font = arial;
			DRSkin.button.fontSize = 20;		
			if(GUI.Button (new Rect(Screen.width-300, Screen.height-100, 250,50), "APPLY CHANGES"))
			{
				// All three pending choices are applied together here. For example, a slider value
				// of 7.5 gives a volume of 0.1 * 7.5 = 0.75. A new resolution changes
				// Screen.height, which is why the controls page rebuilds its hover rows on every
				// draw.
				QualitySettings.SetQualityLevel(qualitySetting);
				Screen.SetResolution(screenWidth, screenHeight, isFullScreen);
				AudioListener.volume = 0.1f * hSliderValue;
			}

		}
	}

}
