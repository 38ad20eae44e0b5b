using UnityEngine;

public class NetworkSet : MonoBehaviour {

	// This Script controls the networking aspect of the game

	public HostData[] hostData = new HostData[20];   // Holds the hosted games found on the master server
	
	public GUISkin mySkin;							// Controls the GUI Skin for the networking environment
	
	public bool haveAddress;						// Whether NAT punchthrough is used when starting the server
	public bool refreshing;							// Used for refreshing the potential games from the Unity Master Server
	
	public string gameName = "DR_Obtanix_140";		// The name of the game as it appears on the Unity Master Server for other clients to see - make sure there is no blank-space (ERROR)
	public string displayedGameName = "Dungeon Runner";		// The name of the game the user would like displayed, can have spaces
	
	public GameObject playerPrefab;					// player prefab for the player

	public GameObject spawnObject;					// This is used for when the player is spawning in - which automatically positions them in on the server level - (not used much anymore)
	
	public Texture2D grayBar;						// This is the gray bar that loads like a bar/circle next to the Hosting Game GUI object that says "Waiting for opponent...."
	
	private Rect grayBarRect;						// This is the rectangle dimensions (position and scale) that is used for the above bar called 'grayBar'...we place it in a Rectangle to move it easier in the code
	
	void Start()
	{
		// The result is passed as the NAT flag to InitializeServer, so punchthrough is used only
		// without a public address.
		haveAddress = !Network.HavePublicAddress();																						// Use NAT punchthrough when there is no public address
		
		grayBarRect = new Rect( Screen.width*3/4, Screen.height/4 + 120, 50, 50);														// This initializes the placement of the 'grayBarRect'
		
		// Reserves a pool of view IDs up front for Network.Instantiate calls.
		Network.minimumAllocatableViewIDs = 1300;																						// This is used for creating the player-prefab object on start up (Network.Instantiate)
	}
	
	void Update()
	{		
		// The host list arrives asynchronously after RequestHostList, so polling continues each
		// frame until at least one host appears.
		if(refreshing == true && (MasterServer.PollHostList().Length > 0))				// If the master server finds a game running, it will set them to hostData
		{
			refreshing = false;
			Debug.Log (MasterServer.PollHostList().Length);
			hostData = MasterServer.PollHostList();
		}
		
		// This runs every frame while a connection exists, so LoadLevel is issued repeatedly until
		// this object is unloaded with the scene.
		if((Network.isServer && Network.connections.Length > 0))	// When a player has connected to the server, the first level is loaded
		{
			
			Debug.Log("Connected Players: " + Network.connections.Length);
			// Load first level
			Application.LoadLevel("Level1");							// Tells the game to load the first level
		}
		
		// The bar moves 0.25 px per frame and resets after 200 px, so one sweep is 800 frames.
		if(grayBarRect.x < Screen.width*3/4 + 200)					// This will animate the position of a bar, which looks like shading but is still a bar
		{
			grayBarRect = new Rect( grayBarRect.x + .25f, Screen.height/4 + 120, 50, 50);
		}
		else
		{
			grayBarRect = new Rect( Screen.width*3/4, Screen.height/4 + 120, 50, 50);				// This is an animation after the "Waiting for opponent..." starts started to be shaded and not solid
		}
	}
		
	private void startServer() {																			// This function is called when the 'Start Server' GUI button is clicked, it initializes the Server and calls for the game to be registered.  *So the server can host games*
		// With legacy networking, the connection count passed here limits incoming clients.
		Network.InitializeServer(2, 25000, haveAddress);												// The maximum connections are set to 2, and the listen port is 25000
		// Clients find this host only by this gameName, so both sides must type the same value.
		MasterServer.RegisterHost(gameName, displayedGameName, "Testing out Multiplayer");				// This registers the game host on the master server so that other clients can also find the server - and the register game name can be found
	}
	
	private void OnMasterServerEvent(MasterServerEvent mse)												// If the server is registered on the master server, this will output the text message below - used for serverside checking only
	{
		if(mse == MasterServerEvent.RegistrationSucceeded)
		{
			Debug.Log("Registered Server!");
		}
	}
	
	private void refreshHosts() {																		// This function is called when the 'Refresh Hosts' GUI button is clicked, it sets 'refreshing' to true, which check Unity's Server for games being hosted so they can be placed in a GUI in game for the Client to connect
		MasterServer.ClearHostList();
		MasterServer.RequestHostList(gameName);
		refreshing = true;
	}
	
	void OnServerInitialized() {																		// If the server is initialized, then output the line below
		Debug.Log("Server initialized");
	}
	
	/* The GUI is designed to always show depending on if the player configuration is the Server, the Client or neither one.
	 * When the player isn't connected as a Client or a Server (so we assume no multiplayer is being played), we keep the GUI for both Servers and Clients visible so that either can initialize a game.
	 * Which becomes a few buttons to: 
	 * (A) Start a new Server for the game 
	 * (B) Refresh Hosts to get the game lists in the GUI container box 
	 * (C) Create a game name the Client/Server can see on the Unity Server, so they can initialize the game
	 * 
	 * When the player is a Server, it shows the displayed name of the game, which is what the Server has set the game to appear as to the Client.  And also the "Waiting for opponent..." message with "CANCEL HOSTING" button as well
	 * When the list of hosted games is populated and the Client selects one, it connects and loads the first level.
	 * The GUI is hidden while the instructions, controls or options screens are shown.
	 */
	
	void OnGUI()
	{		
		// The static flags belong to MenuScreenHUD. Any of them being set hides the whole network
		// menu.
		if(!MenuScreenHUD.instructionScreen && !MenuScreenHUD.controlScreen &&  !MenuScreenHUD.optionsScreen)						// This checks to see if the player is NOT in any GUI state currently, like the Controls or Options Screen
		{
			GUI.skin = mySkin;																										// This assigns the GUI with the attached GUI Skin so that the GUI looks as it should
			if(!Network.isClient && !Network.isServer) {																			// This is if, the player is NOT a client and NOT a server so we load the server and client hosting GUI
				GUI.Box(new Rect(Screen.width-400,Screen.height-140,190,60), "UniqueGameName: \n(No Spaces)");						// Displays this text box on screen that tells the player what they need to input for the first field so they can init/find a game
				GUI.Box(new Rect(Screen.width-400,Screen.height-70,190,60), "Displayed Game \nName:");								// Displays this text box on screen that tells the player what they need to input for the second field
	
				// The text fields are capped at 30 characters.
				gameName = GUI.TextField(new Rect(Screen.width-200,Screen.height-140,200,40), gameName, 30);						// Asks the player to input the Unique game name
				displayedGameName = GUI.TextField(new Rect(Screen.width-200,Screen.height-70,200,40), displayedGameName, 30);		// Asks the player to input the Name of the game seen by the client
				
				if(GUI.Button(new Rect(Screen.width-320,Screen.height-250,130,80), "Start Server")) {								// Asks if the player wants to start a server to host the game
					Debug.Log("Starting Server");
					startServer();																									// Goes to the function startServer() if it's setting up a server
				}
				if(GUI.Button(new Rect(Screen.width-160,Screen.height-250,130,80), "Refresh Hosts")) {								// Asks if the player wants to start a client to refresh the servers games, this is what shows the game names in the list
					Debug.Log("Refresh Hosts");
					refreshHosts();																									// Goes to the function refreshHosts() if it's setting up a client
				}
				
				// Entries start null, so this checks whether any host has been received yet.
				if(hostData[0] != null)																								// If the GUI box has at least ONE game servder showing
				{
					for(int i  = 0; i < hostData.Length; i++)																		// then we put it into a for-loop where we can add more GUI buttons depending on the number of games we see
					{
						if(GUI.Button(new Rect(Screen.width*3/4, Screen.height/4 + i*80, Screen.width/4, 80), hostData[i].gameName))		// This can add as many games as allowed, one under another
						{
							// The client loads Level1 immediately after calling Connect, without
							// waiting for the connection to complete.
							Network.Connect(hostData[i]);																			// Goes to Network.Connect, it connects the server and the client to the same game
							Application.LoadLevel("Level1");																		// Loads the Level1 game
						}
					}
				}				
			}
			else if(Network.isServer)																								// When the player is in server mode
			{
				GUI.Box(new Rect(Screen.width*3/4, Screen.height/4, 200, 100), "You are the Host \n of: '" + displayedGameName + "'\nGame Server");	// The box displays the screen name and the text above
				GUI.Box(grayBarRect, grayBar);																						// This adds the gray bar thing
				GUI.Box(new Rect(Screen.width*3/4, Screen.height/4 + 120, 250, 50), "Waiting for opponent...");						// This box is over the 'grayBar' and says what it's doing
				if(GUI.Button(new Rect(Screen.width*3/4 - 140,Screen.height/4,120,80), "CANCEL\nHOSTING")) {						// Shows the CANCEL button which cancels the game and all of the networking connections
					// The argument is the disconnect timeout in milliseconds. Unregistering
					// removes the game from the master server list.
					Network.Disconnect(100);
					MasterServer.UnregisterHost();
				}
			}
		}
	}	
}
