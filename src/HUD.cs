/*
 * Draws the in-game HUD and pause/options menu with Unity's immediate-mode GUI, and tracks the
 * player's current placement selection. Update rebuilds the layout rects when needed, turns E/T/R
 * key presses into category toggles, works out whether the mouse is over any HUD area, updates the
 * clock and the respawn countdown, and maps the chosen row to toolbarInt. OnGUI runs every GUI
 * event and draws one of three views: the pause menu, the full strategy panel, or a thin bar with
 * a pause button. Both methods read and write the same static selection flags, so a key press and
 * a button click change the same state.
 */
using UnityEngine;

public class HUD : MonoBehaviour {

	/// <summary>
	/// Row picked in whichever category's SelectionGrid is open. All three categories share it, and
	/// Update turns it into toolbarInt.
	/// </summary>
	public int indexSelected;
	public float gameTime;
	/// <summary>
	/// Static so that GetMinutes and GetSeconds work without an instance. Update refreshes them
	/// every frame from the level clock.
	/// </summary>
	private static int minutes;
	private static int seconds;
	/// <summary>
	/// rezTime is an absolute second count since the level loaded. timeTilRez holds the whole
	/// seconds left before it and is shown in the strategy panel.
	/// </summary>
	private int rezTime;
	private int timeTilRez;

	/// <summary>
	/// These feed UpdateRezTime: each recorded death adds deathTimeMultiplier seconds on top of
	/// deathTime.
	/// </summary>
	public static float deathTime;
	public static int deathCount;
	public static float deathTimeMultiplier = 4f;

	//pause and options menu stuff
	private bool pauseMenuOn;
	
	/// <summary>
	/// Pending resolution. The buttons only change these fields, and Screen.SetResolution uses them
	/// when APPLY CHANGES is pressed. The default matches the 1152x720 button.
	/// </summary>
	public int screenWidth = 1152;
	public int screenHeight = 720;
	
	private bool isFullScreen;
	/// <summary>
	/// Slider range is 0 to 10. APPLY CHANGES scales it by 0.1 into AudioListener.volume, so the
	/// default of 5 gives 0.5.
	/// </summary>
	private float hSliderValue = 5.0f;
	/// <summary>
	/// Index passed to QualitySettings.SetQualityLevel. The buttons use 0 (FASTEST) through 5
	/// (FANTASTIC), so the default of 3 is the GOOD button.
	/// </summary>
	private int qualitySetting = 3;
	/// <summary>
	/// Starts true so the editor texture rescale in Update also runs on the first frame, not only
	/// after a resolution change.
	/// </summary>
	private bool hasResized = true;
	public GUISkin DRSkin;
	public Font arial, dungeon;
	/// <summary>
	/// Stays true across GUI passes so the confirmation box keeps drawing until YES or CANCEL is
	/// pressed.
	/// </summary>
	private bool quitButtonPressed;

	public Texture2D topBorder, sideBorder, bottomBorderBig;
	public Texture2D enemiesBack, trapsBack, powerupsBack, dunrunBack;
	public Texture2D enemiesFront, trapsFront, powerupsFront, dunrunFront;
	public Texture2D shovelIcon, shovelSelectedIcon;
	//size
	public Texture2D enemiesTopBack;
	public Texture2D trapsTopBack;
	public Texture2D powerupsTopBack;
	//size
	public Texture2D F1PauseButton;
	//selectable icon
	public Texture2D[] enemyIcons, trapIcons, powerupIcons;
	
	/// <summary>
	/// Every branch in this class that sets one of these true also clears the others and
	/// shovelSelected, so selecting one category closes the rest.
	/// </summary>
	public static bool enemiesSelected, trapsSelected, powerupsSelected, dunrunModeSelected;
	/// <summary>
	/// Stays -1 while no category is open. Otherwise it holds the open category's row plus a fixed
	/// offset (see Update).
	/// </summary>
	public static int toolbarInt = -1;
	public static bool canRez = true;
	/// <summary>
	/// Update resets this to true every frame, then clears it when the mouse is over any HUD rect.
	/// OnGUI also clears it while a tooltip is showing.
	/// </summary>
	public static bool canPlaceObject = true;
	public static bool shovelSelected = true;

	/// <summary>
	/// Hover-test rects that mirror the rows of the single-column SelectionGrid, so a tooltip
	/// matches the row under the mouse.
	/// </summary>
	public Rect[] enemiesRects, trapsRects, powerupsRects;
	public Rect topLeftButton, midLeftButton, botLeftButton;
	public Rect topLeftButtonBig, midLeftButtonBig, botLeftButtonBig;
	public Rect topHUD, leftHUD, rightHUD, botHUD, objectHUD, shovelHUD, leftButtonsHUD;
	
	/// <summary>
	/// Holds the seven HUD areas that block placement. Update writes indices 0 to 6, so the array
	/// needs at least seven entries.
	/// </summary>
	public Rect[] allHUDRects = new Rect[7];
	
	/// <summary>
	/// Cleared after the first layout pass. It also gates the shovel default so that a later resize
	/// does not reselect the shovel.
	/// </summary>
	public bool initialSetup = true;

	// Use this for initialization
	void Start () {
	
		// Static fields keep their values across scene loads, so the selection, death count and
		// multiplier are reset each time this HUD starts.
		deathTimeMultiplier = 4f;
		toolbarInt = -1;
		deathCount = 0;
		
	}
	

	// Update is called once per frame
	void Update () {
		
		// The layout is computed at the first frame, and again after APPLY CHANGES has set a new
		// resolution.
		if (initialSetup || hasResized)
		{
		
			// With integer division at a height of 720, the buttons sit at x 60 with y 240, 320
			// and 400, each 80 high, so the three stack with no gap. The Big variants are only
			// wider (30 instead of 20) and are drawn for the open category.
			topLeftButton = new Rect (Screen.height/12, Screen.height*4/12, 20, Screen.height/9);
			topLeftButtonBig = new Rect (Screen.height/12, Screen.height*4/12, 30, Screen.height/9);
			
			midLeftButton = new Rect (Screen.height/12, Screen.height*48/108, 20, Screen.height/9);
			midLeftButtonBig = new Rect (Screen.height/12, Screen.height*48/108, 30, Screen.height/9);
			
			botLeftButton = new Rect (Screen.height/12, Screen.height*60/108, 20, Screen.height/9);
			botLeftButtonBig = new Rect (Screen.height/12, Screen.height*60/108, 30, Screen.height/9);
		
			if (initialSetup) shovelSelected = true;
			
			// Rects use GUI coordinates, with the origin at top left. The -5 offset and +10 size
			// let the border areas run slightly past the screen edges.
			allHUDRects[0] = topHUD = new Rect (-5, -5, Screen.width+10, Screen.height/12+10);
			allHUDRects[1] = leftHUD = new Rect (-5,-5, Screen.height/12+10, Screen.height+10);
			allHUDRects[2] = rightHUD = new Rect (Screen.width-Screen.height/12-5, -5, Screen.height/6, Screen.height);
			allHUDRects[3] = botHUD = new Rect (-5, Screen.height-Screen.height/3, Screen.width+10, Screen.height/3+10);
			
			allHUDRects[4] = objectHUD = new Rect (Screen.height/12+30, Screen.height*4/12, Screen.width/5, Screen.height/3);
			allHUDRects[5] = shovelHUD = new Rect(Screen.height/12, Screen.height/6, Screen.height/6, Screen.height/6);
			// Covers all three left buttons: at a height of 720 it runs from y 240 to 480,
			// matching 3 x 80.
			allHUDRects[6] = leftButtonsHUD = new Rect(Screen.height/12, Screen.height*4/12, 30, Screen.height/3);
			
			// Each category's rows share the SelectionGrid's area (top h/3+15, height h/3-30),
			// split evenly. At a height of 720 with 5 icons, each row is 210/5 = 42 high, and row
			// i starts at 255 + 42*i. Here h/3 equals h*4/12 in integer math, so the rects line up
			// with the grid drawn in OnGUI.
			enemiesRects = new Rect[enemyIcons.Length];
			
			for (int i = 0; i < enemyIcons.Length; i++)
			{
				enemiesRects[i] = new Rect(Screen.height/12+55, 
				                    Screen.height/3+15 + i * ((Screen.height/3-30)/enemyIcons.Length), 
				                    Screen.width/5 - 50, 
				                    (Screen.height/3-30)/enemyIcons.Length);
			}
			
			trapsRects = new Rect[trapIcons.Length];
			
			for (int i = 0; i < trapIcons.Length; i++)
			{
				trapsRects[i] = new Rect(Screen.height/12+55, 
				                    Screen.height/3+15 + i * ((Screen.height/3-30)/trapIcons.Length), 
				                    Screen.width/5 - 50, 
				                    (Screen.height/3-30)/trapIcons.Length);
			}
			
			powerupsRects = new Rect[powerupIcons.Length];
			
			for (int i = 0; i < powerupIcons.Length; i++)
			{
				powerupsRects[i] = new Rect(Screen.height/12+55, 
				                    Screen.height/3+15 + i * ((Screen.height/3-30)/powerupIcons.Length), 
				                    Screen.width/5 - 50, 
				                    (Screen.height/3-30)/powerupIcons.Length);
			}
			
			GUI.depth = 1;
			
			initialSetup = false;
			
		}
		
		// Each key toggles its own category. Pressing it while that category is open closes it.
		// Pressing it while another is open switches categories and clears the shovel.
		if (enemiesSelected)
		{
			
				if (Input.GetKeyDown (KeyCode.E))
					enemiesSelected = false;
		}
		else if (Input.GetKeyDown (KeyCode.E))
		{
			shovelSelected = false;
			enemiesSelected = true;
			trapsSelected = false;
			powerupsSelected = false;
			dunrunModeSelected = false;
		}
		
		if (trapsSelected)
		{
		
				if (Input.GetKeyDown (KeyCode.T))
					trapsSelected = false;
		}
		else if (Input.GetKeyDown (KeyCode.T))
		{
			shovelSelected = false;
			enemiesSelected = false;
			trapsSelected = true;
			powerupsSelected = false;
			dunrunModeSelected = false;
		}
		
		if (powerupsSelected)
		{
		
				if (Input.GetKeyDown (KeyCode.R))
					powerupsSelected = false;
		}
		else if (Input.GetKeyDown (KeyCode.R))
		{
			shovelSelected = false;
			enemiesSelected = false;
			trapsSelected = false;
			powerupsSelected = true;
			dunrunModeSelected = false;
		}
		
		
		
		
		// Input.mousePosition has its origin at bottom left, while the GUI rects start at top
		// left, so y is flipped. At a height of 720, a mouse y of 700 becomes GUI y 20, which
		// falls inside topHUD (-5 to 65) and blocks placement.
		canPlaceObject = true;
		for (int i = 0; i < allHUDRects.Length; i++)
		{
			if (allHUDRects[i].Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
			{
				canPlaceObject = false;
			}
		}

		
		//doesn't work right in editor
		if (Input.GetKeyDown (KeyCode.F1))
		{
			// Toggles the pause menu, which OnGUI draws in place of the strategy panel.
			pauseMenuOn = !pauseMenuOn;
		}
		

		gameTime = Time.timeSinceLevelLoad;
		// The cast binds to gameTime before the division, so both use integer math. At 125.7
		// seconds this gives 2 minutes and 5 seconds.
		minutes = (int) gameTime/60;
		seconds = (int) gameTime%60;
		
		//less rez stuff
		if (!canRez)
		{
			// The countdown only advances while canRez is false. rezTime is rebuilt from the death
			// fields each frame, so a change in deathCount moves the target right away.
			UpdateRezTime();
			
			if (Time.timeSinceLevelLoad <= rezTime)
				timeTilRez = (int) (rezTime - Time.timeSinceLevelLoad);
			
		}
		
		// This runs whether or not canRez is false. While rezTime is still 0, as at level start,
		// it holds canRez true every frame.
		if (Time.timeSinceLevelLoad >= rezTime)
		{
			canRez = true;
			timeTilRez = 0;
		}

		
		Debug.Log(indexSelected);
		// Each category maps its row to its own range of toolbarInt. For example, enemy row 2
		// gives 3, trap row 1 gives 7, and powerup row 0 gives 8.
		if (enemiesSelected)
		{
			toolbarInt  = indexSelected + 1;
		}
		else if (trapsSelected)
		{
			// The row index is shared, so a row opened in a longer category may lie past this
			// one's last row. Such a row starts this category at its first.
			if (indexSelected >= trapIcons.Length) indexSelected = 0;
			toolbarInt = indexSelected + 6;
		}
		else if (powerupsSelected)
		{
			if (indexSelected >= powerupIcons.Length) indexSelected = 0;
			toolbarInt = indexSelected + 8;
		}
		else
		{
			toolbarInt = -1;
		}
		
		Debug.Log(toolbarInt);
		
		//for scaling teh gui
		if (hasResized)
		{
			if (Application.platform == RuntimePlatform.WindowsEditor)
			{
				// Target sizes match the rects OnGUI draws each texture into. For example,
				// topBorder matches the top border rect, and the Front textures match the category
				// buttons. This runs only when the platform is the Windows editor.
				TextureScale.Point(topBorder, Screen.width+10, Screen.height/12+10);
				TextureScale.Point(sideBorder, Screen.height/12+10, Screen.height+10);
				TextureScale.Point(bottomBorderBig, Screen.width+10, Screen.height/3+10);
				
				TextureScale.Point(enemiesBack, Screen.width/5, Screen.height*27/100);
				TextureScale.Point(trapsBack, Screen.width/5, Screen.height*27/100);
				TextureScale.Point(powerupsBack, Screen.width/5, Screen.height*27/100);
				TextureScale.Point(dunrunBack, Screen.width/5, Screen.height*27/100);
				
				TextureScale.Point(enemiesFront, Screen.width*9/50, Screen.height*6/25);
				TextureScale.Point(trapsFront, Screen.width*9/50, Screen.height*6/25);
				TextureScale.Point(powerupsFront, Screen.width*9/50, Screen.height*6/25);
				TextureScale.Point(dunrunFront, Screen.width*9/50, Screen.height*6/25);
				
				TextureScale.Point(shovelIcon, Screen.height/6, Screen.height/6);
				TextureScale.Point(shovelSelectedIcon, Screen.height/6, Screen.height/6);

				TextureScale.Point(enemiesTopBack, Screen.width/5, Screen.height/3);
				TextureScale.Point(trapsTopBack, Screen.width/5, Screen.height/3);
				TextureScale.Point(powerupsTopBack, Screen.width/5, Screen.height/3);
			}
		
			// Cleared so the rescale and layout rebuild wait until APPLY CHANGES sees a real size
			// change.
			hasResized = false;
		}
	}
	
	public static int GetMinutes()
	{
		return minutes;
	}
	
	public static int GetSeconds()
	{
		return seconds;
	}
	
	/// <summary>
	/// Truncates to whole seconds. With deathTime 30.5 and deathCount 2 at the default multiplier
	/// of 4, the result is (int)(8 + 30.5) = 38. At 35.2 seconds, Update then shows (int)(38 -
	/// 35.2) = 2.
	/// </summary>
	private void UpdateRezTime()
	{
		
		rezTime = (int)(deathCount*deathTimeMultiplier + deathTime);
	}
	
	void OnGUI()
	{
		//side borders
		GUI.DrawTexture(new Rect(-5,-5, Screen.width+10, Screen.height/12+10), topBorder);
		// Borders are drawn first on every pass, so the controls drawn later in the same pass
		// appear on top of them.
		GUI.DrawTexture(new Rect(-5,-5, Screen.height/12+10, Screen.height+10), sideBorder);
		GUI.DrawTexture(new Rect (Screen.width-Screen.height/12-5,-5, Screen.height/12+10, Screen.height), sideBorder);
	
	
		// Exactly one of three views is drawn: the pause menu takes priority, then the strategy
		// panel when SwitchScript.strategyMode is set, otherwise the plain bar.
		if (pauseMenuOn)
		{
			// The skin's font settings are changed in place before each group, so later boxes,
			// labels and buttons pick up the new size.
			GUI.skin = DRSkin;
			
			DRSkin.box.font = arial;
			DRSkin.box.fontSize = 20;
			
			//sound controls
			hSliderValue = GUI.HorizontalSlider(new Rect(50, 45, Screen.width/4-100, 30), hSliderValue, 0.0f, 10.0f);
		
			GUI.Box (new Rect(20,20,Screen.width/4,50), "Volume");
		
			//resolution part:
		
			DRSkin.box.font = arial;
			DRSkin.box.fontSize = 28;
			
			GUI.Box (new Rect(Screen.width/2,20,Screen.width*3/5,400),"SCREEN RESOLUTION");
		
			
			// The resolution buttons only record a pending size. Nothing changes on screen until
			// APPLY CHANGES.
			if (GUI.Button (new Rect(Screen.width/2+20, 60, 120, 50), "1280x960"))
			{
				screenWidth = 1280;
				screenHeight = 960;
			}
			if (GUI.Button (new Rect(Screen.width/2+170, 60, 120, 50), "1152x864"))
			{
				screenWidth = 1152;
				screenHeight = 864;
			}
			if (GUI.Button (new Rect(Screen.width/2+320, 60, 120, 50), "1024x768"))
			{
				screenWidth = 1024;
				screenHeight = 768;
			}
			if (GUI.Button (new Rect(Screen.width/2+20, 140, 120, 50), "1800x1440"))
			{
				screenWidth = 1800;
				screenHeight = 1440;
			}
			if (GUI.Button (new Rect(Screen.width/2+170, 140, 120, 50), "1280x1024"))
			{
				screenWidth = 1280;
				screenHeight = 1024;
			}
			if (GUI.Button (new Rect(Screen.width/2+20, 220, 120, 50), "1920x1200"))
			{
				screenWidth = 1920;
				screenHeight = 1200;
			}
			if (GUI.Button (new Rect(Screen.width/2+170, 220, 120, 50), "1680x1050"))
			{
				screenWidth = 1680;
				screenHeight = 1050;
			}
			if (GUI.Button (new Rect(Screen.width/2+320, 220, 120, 50), "1440x900"))
			{
				screenWidth = 1440;
				screenHeight = 900;
			}
			if (GUI.Button (new Rect(Screen.width/2+470, 220, 120, 50), "1152x720"))
			{
				screenWidth = 1152;
				screenHeight = 720;
			}
			if (GUI.Button (new Rect(Screen.width/2+20, 300, 120, 50), "1920x1080"))
			{
				screenWidth = 1920;
				screenHeight = 1080;
			}
			if (GUI.Button (new Rect(Screen.width/2+170, 300, 120, 50), "1600x900"))
			{
				screenWidth = 1600;
				screenHeight = 900;
			}
			if (GUI.Button (new Rect(Screen.width/2+320, 300, 120, 50), "1280x720"))
			{
				screenWidth = 1280;
				screenHeight = 720;
			}
			if (GUI.Button (new Rect(Screen.width/2+470, 300, 120, 50), "1067x600"))
			{
				screenWidth = 1067;
				screenHeight = 600;
			}
		
		
			DRSkin.label.font = arial;
			DRSkin.label.fontSize = 24;
			GUI.Label(new Rect (Screen.width/2+20, 365, 120, 50), "Full Screen: ");
		
			// Also pending. It is passed to SetResolution together with the chosen size.
			if (GUI.Button (new Rect(Screen.width/2+130, 365, 100, 50), "YES"))
			{
				isFullScreen = true;
			}
			if (GUI.Button (new Rect(Screen.width/2+240, 365, 100, 50), "NO"))
			{
				isFullScreen = false;
			}
		
		
			//graphics quality part:
		
			DRSkin.box.font = arial;
			DRSkin.box.fontSize = 28;
			
			GUI.Box (new Rect(20,100,Screen.width/3,400), "GRAPHICS QUALITY");
		
			// The grid places two buttons per row at three heights, and each stores its quality
			// index for APPLY CHANGES.
			if (GUI.Button (new Rect(40, 160, Screen.width/6-40, 50), "FASTEST"))
			{
				qualitySetting = 0;
			}
			if (GUI.Button (new Rect(Screen.width/6+30, 160, Screen.width/6-40, 50), "FAST"))
			{
				qualitySetting = 1;
			}
			if (GUI.Button (new Rect(40, 270, Screen.width/6-40, 50), "SIMPLE"))
			{
				qualitySetting = 2;
			}
			if (GUI.Button (new Rect(Screen.width/6+30, 270, Screen.width/6-40, 50), "GOOD"))
			{
				qualitySetting = 3;
			}
			if (GUI.Button (new Rect(40, 380, Screen.width/6-40, 50), "BEAUTIFUL"))
			{
				qualitySetting = 4;
			}
			if (GUI.Button (new Rect(Screen.width/6+30, 380, Screen.width/6-40, 50), "FANTASTIC"))
			{
				qualitySetting = 5;
			}
		
		
			//for applying and going back to game:
			DRSkin.button.font = arial;
			DRSkin.button.fontSize = 20;
			// Quality, resolution and volume are all applied together in this one click.
			if (GUI.Button (new Rect(Screen.width-300, Screen.height-100, 250, 50), "APPLY CHANGES"))
			{
				QualitySettings.SetQualityLevel(qualitySetting);
				// hasResized is set only when the size actually differs, so the editor rescale and
				// the rebuild of the HUD rects run only after a real change. It must be set before
				// SetResolution, because Screen.width and Screen.height may already report the new
				// values afterwards.
				if (screenWidth != Screen.width || screenHeight != Screen.height)
					hasResized = true;
				Screen.SetResolution(screenWidth, screenHeight, isFullScreen);
				// For example, a slider value of 7.5 gives a listener volume of 0.75.
				AudioListener.volume = 0.1f*hSliderValue;
			
			}
		
		
			if (GUI.Button (new Rect(330,Screen.height-130, 250, 80), "F1/CLICK TO UNPAUSE"))
			{
				pauseMenuOn = !pauseMenuOn;
			}
		
			if (GUI.Button (new Rect(50, Screen.height-130, 250, 80), "QUIT TO MAIN MENU?"))
			{
				quitButtonPressed = true;
			}
			// The confirmation box is drawn on top of the menu on every pass until one of its
			// buttons resolves it.
			if (quitButtonPressed)
			{
				GUI.Box (new Rect(Screen.width/2-180, Screen.height/2-150, 360, 180), "ARE YOU SURE (QUIT)?");
				if (GUI.Button (new Rect(Screen.width/2-150, Screen.height/2-90, 120, 75), "YES (QUIT)"))
			    {
				//disconnect on quit
					if (Network.isClient)
					{
						// A client only disconnects. A server also unregisters its host before the
						// scene changes.
						Network.Disconnect ();
					}
				
					if (Network.isServer)
					{
						Network.Disconnect ();
						MasterServer.UnregisterHost();
				
					}
					// Loads the menu scene. That scene load runs Start again in any new HUD, which
					// resets the static selection state.
					Application.LoadLevel("MenuScreen");
				}
				if (GUI.Button (new Rect(Screen.width/2+10, Screen.height/2-90, 120, 75), "CANCEL"))
			    {
					quitButtonPressed = false;
				}
			}
			
		}
		
		
		else if (SwitchScript.strategyMode)
		{
			//bottom border
			GUI.DrawTexture(new Rect(-5,Screen.height-Screen.height/3, Screen.width+10, Screen.height/3+10), bottomBorderBig);
			
			// The highlighted shovel icon appears only while the shovel is selected, and clicking
			// it clears the selection. The plain icon further down handles selecting it again.
			if (shovelSelected && GUI.Button (new Rect(Screen.height/12, Screen.height/6, Screen.height/6, Screen.height/6), shovelSelectedIcon))
			{
				shovelSelected = false;
			}
			
			// Each category slot at the bottom draws a background texture and an empty box over
			// it, then its front button inside.
			GUI.DrawTexture(new Rect(Screen.width/50,Screen.height-(Screen.height*30/100), Screen.width/5, Screen.height*27/100), enemiesBack);
			GUI.Box(new Rect(Screen.width/50,Screen.height-(Screen.height*30/100), Screen.width/5, Screen.height*27/100), System.String.Empty);
			
			if (enemiesSelected)
			{
				GUI.DrawTexture(new Rect(Screen.height/12+30, Screen.height*4/12, Screen.width/5, Screen.height/3), enemiesTopBack);
				// One column (xCount 1), so the rows stack vertically, matching enemiesRects. The
				// returned row goes into indexSelected for Update to map.
				indexSelected = GUI.SelectionGrid(new Rect(Screen.height/12+55, Screen.height*4/12+15, Screen.width/5 - 50, Screen.height/3 - 30), indexSelected, enemyIcons, 1);
			
				// Either the wide left "E" button or the front image closes the open category.
				if (GUI.Button (topLeftButtonBig, "E") || GUI.Button (new Rect(Screen.width*3/100, Screen.height-(Screen.height*57/200), Screen.width*9/50, Screen.height*6/25), enemiesFront))
				{
					enemiesSelected = false;
				}
			}
			else if (GUI.Button (topLeftButton, "E") || GUI.Button (new Rect(Screen.width*3/100, Screen.height-(Screen.height*57/200), Screen.width*9/50, Screen.height*6/25), enemiesFront))
			{
				shovelSelected = false;
				enemiesSelected = true;
				trapsSelected = false;
				powerupsSelected = false;
				dunrunModeSelected = false;
			}
			
			GUI.DrawTexture(new Rect(Screen.width*24/100,Screen.height-(Screen.height*30/100), Screen.width/5, Screen.height*27/100), trapsBack);
			GUI.Box(new Rect(Screen.width*24/100,Screen.height-(Screen.height*30/100), Screen.width/5, Screen.height*27/100), System.String.Empty);
	
			if (trapsSelected)
			{
				GUI.DrawTexture(new Rect(Screen.height/12+30, Screen.height*4/12, Screen.width/5, Screen.height/3), trapsTopBack);
				indexSelected = GUI.SelectionGrid(new Rect(Screen.height/12+55, Screen.height*4/12+15, Screen.width/5 - 50, Screen.height/3 - 30), indexSelected, trapIcons, 1);
			
				if (GUI.Button (midLeftButtonBig, "T") || GUI.Button (new Rect(Screen.width*25/100, Screen.height-(Screen.height*57/200), Screen.width*9/50, Screen.height*6/25), trapsFront))
				{
					trapsSelected = false;
				}
			}
			else if (GUI.Button (midLeftButton, "T") || GUI.Button (new Rect(Screen.width*25/100, Screen.height-(Screen.height*57/200), Screen.width*9/50, Screen.height*6/25), trapsFront))
			{
				shovelSelected = false;
				enemiesSelected = false;
				trapsSelected = true;
				powerupsSelected = false;
				dunrunModeSelected = false;
			}
			
			GUI.DrawTexture(new Rect(Screen.width*46/100,Screen.height-(Screen.height*30/100), Screen.width/5, Screen.height*27/100), powerupsBack);
			GUI.Box(new Rect(Screen.width*46/100,Screen.height-(Screen.height*30/100), Screen.width/5, Screen.height*27/100), System.String.Empty);
		
			if (powerupsSelected)
			{
			
				GUI.DrawTexture(new Rect(Screen.height/12+30, Screen.height*4/12, Screen.width/5, Screen.height/3), powerupsTopBack);
				indexSelected = GUI.SelectionGrid(new Rect(Screen.height/12+55, Screen.height*4/12+15, Screen.width/5 - 50, Screen.height/3 - 30), indexSelected, powerupIcons, 1);
			
				// Same toggle pattern as enemies and traps, with the R key also accepted here
				// alongside the two buttons.
				if (GUI.Button (botLeftButtonBig, "R") || Input.GetKeyDown(KeyCode.R) || GUI.Button (new Rect(Screen.width*47/100, Screen.height-(Screen.height*57/200), Screen.width*9/50, Screen.height*6/25), powerupsFront))
				{
					powerupsSelected = false;
				}
			}
			else if (GUI.Button (botLeftButton, "R") || Input.GetKeyDown(KeyCode.R) || GUI.Button (new Rect(Screen.width*47/100, Screen.height-(Screen.height*57/200), Screen.width*9/50, Screen.height*6/25), powerupsFront))
			{
				shovelSelected = false;
				enemiesSelected = false;
				trapsSelected = false;
				powerupsSelected = true;
				dunrunModeSelected = false;
			}
			
			// Selecting the shovel clears all category flags, so toolbarInt goes back to -1 on the
			// next Update.
			if (!shovelSelected && GUI.Button (new Rect(Screen.height/12, Screen.height/6, Screen.height/6, Screen.height/6), shovelIcon))
			{
				shovelSelected = true;
				enemiesSelected = false;
				trapsSelected = false;
				powerupsSelected = false;
				dunrunModeSelected = false;
			
				if (GUI.Button (new Rect(Screen.height/12, Screen.height/6, Screen.height/6, Screen.height/6), shovelSelectedIcon))
				{
					shovelSelected = false;
				}
			}
			
			//this part for dungeon mode
			GUI.Box (new Rect(Screen.width*68/100,Screen.height-(Screen.height*30/100), Screen.width/5, Screen.height*27/100), dunrunBack);
			// This slot's button sets dunrunModeSelected and clears every other selection.
			if (GUI.Button (new Rect(Screen.width*69/100, Screen.height-(Screen.height*57/200), Screen.width*9/50, Screen.height*6/25), dunrunFront))
			{
				shovelSelected = false;
				enemiesSelected = false;
				trapsSelected = false;
				powerupsSelected = false;
				dunrunModeSelected = true;
			}
			// Shows the whole seconds computed in Update. It reads 0 once the respawn time has
			// passed.
			GUI.Label (new Rect(Screen.width*69/100, Screen.height-(Screen.height*23/200), Screen.width*9/50, Screen.height*3/25),"Time til Rez: "+timeTilRez);
			
			//for showing info
			if (enemiesSelected)
			{
				// Tooltips are chosen by which row rect holds the mouse. These checks read rows 0
				// to 4 of enemiesRects, 0 to 1 of trapsRects and 0 to 2 of powerupsRects, so each
				// icon array needs at least that many entries.
				if (enemiesRects[0].Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
				{
					GUI.Box (new Rect (Screen.width*0.8f, Screen.height*0.1f, 225, 100), "Skeleton: Summons a skeletal \nswordsman to attack your opponent\nCost:\t150 Gold");
					canPlaceObject = false;
				}
				else if (enemiesRects[1].Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
				{
					GUI.Box (new Rect (Screen.width*0.8f, Screen.height*0.1f, 225, 100), "Demon: Summons a demon for your\n enemy to fight\nCost:\t200 Gold");
					canPlaceObject = false;
				}
				else if (enemiesRects[2].Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
				{
					GUI.Box (new Rect (Screen.width*0.8f, Screen.height*0.1f, 225, 100), "Red Dragon: A powerful creature.\nThere is no turning back..\nCost:\t400 Gold");
					canPlaceObject = false;
				}
				else if (enemiesRects[3].Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
				{
					GUI.Box (new Rect (Screen.width*0.8f, Screen.height*0.1f, 225, 100), "Rock: Summons a Rock Monster for\nyour enemy to fight\nCost:\t200 Gold");
					canPlaceObject = false;
				}
				else if (enemiesRects[4].Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
				{
					GUI.Box (new Rect (Screen.width*0.8f, Screen.height*0.1f, 225, 100), "Stone: Summons a Stone Creature for \nyour enemy to fight\nLow health but fast and hi dps\nCost:\t200 Gold");
					canPlaceObject = false;
				}
			}
			else if (trapsSelected)
			{
				if (trapsRects[0].Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
				{
					GUI.Box (new Rect (Screen.width*0.8f, Screen.height*0.1f, 225, 100), "Bear Trap: Upon stepping near it, \nthe player is trapped (3sec)\nCost:\t50 Gold...");
					canPlaceObject = false;
				}
				else if (trapsRects[1].Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
				{
					GUI.Box (new Rect (Screen.width*0.8f, Screen.height*0.1f, 225, 100), "Crude Bomb: Explodes on the player\nfor 15 damage!\nCost:\t75 Gold...");
					canPlaceObject = false;
				}
			}
			else if (powerupsSelected)
			{
				if (powerupsRects[0].Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
				{
					GUI.Box (new Rect (Screen.width*0.8f, Screen.height*0.1f, 225, 100), "Treasure Chest: Contains a random\n powerup!\nCost: \t50 Gold!\nBonus: Bonus gold for enemy kills: 10");
					canPlaceObject = false;
				}
				else if (powerupsRects[1].Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
				{
					GUI.Box (new Rect (Screen.width*0.8f, Screen.height*0.1f, 225, 100), "WoodBarrel: Contains a random\n powerup!\nCost:\t50 Gold!\nBonus: A small chance the opponent\ngets a debuff\nBonus gold for enemy kills: 5");
					canPlaceObject = false;
				}
				else if (powerupsRects[2].Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
				{
					GUI.Box (new Rect (Screen.width*0.8f, Screen.height*0.1f, 225, 100), "Dirt Wall: Refill a hole\n from when you deleted some dirt!\n\tCost: FREE!");
					canPlaceObject = false;
				}
			}
			
			// Checked after the row tooltips. The bottom panel and shovel area do not overlap the
			// row area, so at most one row tooltip plus one of these can show.
			if (botHUD.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
			{
				GUI.Box (new Rect (Screen.width*0.8f, Screen.height*0.1f, 225, 100), "Placeable Enemies, Traps, Power-\nUps and DirtWall! \n(Bottom Right:Respawn into Dungeon");
				canPlaceObject = false;
			}
			else if (shovelHUD.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
			{
				GUI.Box (new Rect (Screen.width*0.8f, Screen.height*0.1f, 225, 100), "Shovel Tool: Used for digging \nout the terrain\nCost:\t0 Gold");
				canPlaceObject = false;
			}
			
			// An on-screen button for the same pause toggle as F1.
			if (GUI.Button (new Rect(Screen.width-Screen.height/6, Screen.height*2/3, Screen.height/6, Screen.height/6), F1PauseButton))
				pauseMenuOn = !pauseMenuOn;
		}
		
		else
		{
			//bottom border
			GUI.DrawTexture(new Rect(-5,Screen.height-Screen.height/12, Screen.width+10, Screen.height/12+10), topBorder);
			
			// Outside strategy mode, only a thin bottom bar is drawn, reusing topBorder at the top
			// border's height, along with the pause button.
			if (GUI.Button (new Rect(Screen.width-Screen.height/12,Screen.height*11/12, Screen.height/12, Screen.height/12), F1PauseButton))
				pauseMenuOn = !pauseMenuOn;
				
			// Only sets the SwitchScript.escapePressed flag. Nothing in this class reads it.
			if (GUI.Button (new Rect(Screen.width-Screen.height/3,Screen.height*11/12, Screen.height/4, Screen.height/12), "ESCAPE to DesignMode"))
				SwitchScript.escapePressed = true;
		}
		
	}
}
