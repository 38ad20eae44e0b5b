using UnityEngine;

public class PlaceObject : MonoBehaviour {
	
	// Builds Objects based on the input of the player (used in Strategy Mode of the game)
	
	public Vector3 serverGridMin;
	public Vector3 serverGridMax;							//Used to determine what can be interacted with on the server-side of the grid
	public Vector3 clientGridMin;
	public Vector3 clientGridMax;							//Used to determine what can be interacted with on the client-side of the grid
	
	public int gridSpacing;									//Used to allow the player to build the an object onto more of an abstract grid than their own world space. Grid space is a tile for this game
	
	// The Main Camera
	public Camera mainCamera;
	
	// This the prefab indexed array of placable object
	public GameObject[] placedObjects;
	
	// THIS is a see through version of what is being built
	public GameObject[] hoverObjects;
	
	// The current hover object for the starting jungle tile of the game
	private Object hoverObject;
		
	// This determines the orientation of the current building 
	private int rotation;
	
	// Position of the current gridspace
	private Vector3 pos;
	
	// The game object we place
	private GameObject obj;
	
	// Checks the current placed object you are over/hovering
	private int selectedObject = -1;
	
	// Update is called once per frame
	void Update () {

		// The rotation and position of the current gridspace
		rotation = GetRotation();
		// Rotation is read before position, because GetRotation also consumes this frame's E/Q key
		// press.
		pos = GetGridPosition();
		
		// This is if we are in Strategy mode, and also making sure the toolbarInt (building toolbar) isn't on the shovel option
		if( SwitchScript.strategyMode && !HUD.shovelSelected && !HUD.dunrunModeSelected && HUD.toolbarInt != -1)				// HUD.toolbarINT chekc
		{

			// This is if the player clicks down on the mouse and the canPlaceObject() function returns true - then it goes to build the object
			// A click in the frame the selection changes goes to the branch below, which makes the new hover object first
			if(Input.GetMouseButtonDown(0) && HUD.canPlaceObject && selectedObject == HUD.toolbarInt - 1)
			{
				// The clone is looked up by name. This relies on exactly one object in the scene
				// having the hover clone's name.
				if(GameObject.Find(hoverObject.name).GetComponentInChildren<ObjectCollision>() != null
				&& GameObject.Find(hoverObject.name).GetComponentInChildren<ObjectCollision>().placeable)					// Checks placeable
				{
					// This gets the script for the cost of the placed object
					CostScript cost = (CostScript) placedObjects[HUD.toolbarInt - 1].GetComponent("CostScript");
										
					// This makes sure the script that controls the cost of the building is assignd to the object we are currently placing and checks if the player has enough cash to place the object
					if(cost != null && MainCharacter.getPlayerMoney() >= cost.Cost && HUD.canPlaceObject)
					{											

						// Checks the name of the object, and if it is dirt, to see if the object is being placed on the exit
						if(placedObjects[HUD.toolbarInt - 1].name == "Dirt")
						{
							// This tells the server which object is being placed, and uses the GetRotation() and GetGridPosition() functions - based on where the player has the mouse currently over the grid
							if(Network.isServer && !Grid.isPathOpen((((int)(pos.x /2 + 43.08f))), ((int)((pos.z - 0.5f)/2))))
							{
								// Dirt is placed and paid for only when the tile is not part of an
								// open path.
								Network.Instantiate(placedObjects[HUD.toolbarInt - 1], pos, Quaternion.AngleAxis( rotation, Vector3.up), 0);
								
								MainCharacter.UpdateMoney(-cost.Cost);																// Updates the money by calling the $ sign and the subtracting it by the current cost of the building object
							}
						
							// This tells the client which object is being placed, and uses the GetRotation() and GetGridPosition() functions - based on where the player has the mouse currently over the grid
							if(Network.isClient && !Grid.isPathOpen(Mathf.Abs((int)((pos.x) /2 - 24.25f)), ((int)((pos.z - 0.5f)/2))))
							{
								Network.Instantiate(placedObjects[HUD.toolbarInt - 1], pos, Quaternion.AngleAxis( rotation, Vector3.up), 0);
								
								MainCharacter.UpdateMoney(-cost.Cost);																// Updates the money by calling the $ sign and the subtracting it by the current cost of the building object
							}							
						}
						else
						{
							// This tells the game to Instantiate (meaning create or put it on on the map) the object, as well as the postion and rotation of the grid in which to place it
							Network.Instantiate(placedObjects[HUD.toolbarInt - 1], pos, Quaternion.AngleAxis( rotation, Vector3.up), 0);
									// Tells the game to Instantiate (meaning create or put it on on the map) the object, 
									// along with setting the position and rotation of the placing object in conjunction to the grid on the map

							MainCharacter.UpdateMoney(-cost.Cost);									// Updates the money by calling the $ sign and the subtracting it by the current cost of the building object
							
							// This tells the chest to add the bonusKillGold() function to the character
							if(placedObjects[HUD.toolbarInt - 1].name == "Chest")
							{
								// A chest passes true and a barrel passes false. Other objects
								// leave the bonus state unchanged.
								MainCharacter.UpdateBonusKillGold(true);
							}
							
							// This tells the barrels to add the bonusKillGold() function to the character
							if(placedObjects[HUD.toolbarInt - 1].name == "WoodBarrel")
							{
								MainCharacter.UpdateBonusKillGold(false);
							}							
						}
					}
					cost = null;
				}
			}
			// Gets the HUD ToolbarINT (builds or updates in the game scene) the current object that the player is currently hovering over
			else if(selectedObject != HUD.toolbarInt - 1)
			{
				Debug.Log ( HUD.toolbarInt );
				Debug.Log ( selectedObject );
				
				// This makes every new object be placed at a zero rotation so it's consisitant not matter where you rotate at the previous object
				rotation = 0;
				
				// Removes the previous hover object
				if(hoverObject != null)
				{
					// Destroying the old hover object immediately, rather than at the end of the
					// frame, stops Find from returning it instead of the new clone.
					DestroyImmediate(hoverObject);
				}
				
				// Updates the current selected building object to the object we are currently hovering
				selectedObject = HUD.toolbarInt - 1;
				
				// This instantiates (updates) the hover-object
				hoverObject = Instantiate(hoverObjects[selectedObject], pos, Quaternion.AngleAxis(rotation, Vector3.up));		// Quaternion.AngleAxis - Creates a rotation that rotates angle degrees around axis - Vector3.UP MEANS it only rotates around the Y-axis
			}
			// This moves the building object around grid that the mouse is over and rotates it by the input
			else if (hoverObject != null)
			{
				// Moves the hover preview onto the snapped cell each frame until the selection
				// changes.
				GameObject.Find(hoverObject.name).transform.position = pos;
				GameObject.Find(hoverObject.name).transform.rotation = Quaternion.AngleAxis(rotation, Vector3.up);					// This function makes sure all game objects we instantiate are always rotated in the same direction
			}
		}
	}
	
	// This gets the building object based on the XYZ placement
	public GameObject getPlacedGameObject()
	{
		return obj;
	}
	
	// Gives the building the 90-degree rotation on the buttons E or Q on the keyboard
	private int GetRotation()
	{
		if(Input.GetKeyDown(KeyCode.E))
		{
			rotation += 90;
		}
		else if(Input.GetKeyDown(KeyCode.Q))
		{
			rotation -= 90;																										// Rotates the object 90-degrees the other way
		}
		// Wraps in 90° steps. Pressing Q at 0 gives 270, and pressing E at 270 gives 0.
		if(rotation < 0)
		{
			rotation = 270;
		}
		if(rotation > 270)
		{
			rotation = 0;																										// Wraps the rotation back around
		}
		return rotation;
	}
	
	// The grid position of the building object when the mouse hovers over the grid space in the Strategy mode of the game
	private Vector3 GetGridPosition()
	{
		Vector3 position;																										// The position of the actual object that we are hovering over
		position.x = 0.0f;
		if(Network.isServer)
		{
		// The C# % operator keeps the sign of the left side. With gridSpacing 2, x = -7.3 snaps to
		// -6 and then -6.16.
		position.x = GetClickedPosition().x - GetClickedPosition().x % gridSpacing - .16f;										// This allows the base position for the object to be with the Strategy Camera Server-Sided
		}
		if(Network.isClient)
		{
		position.x = GetClickedPosition().x - GetClickedPosition().x % gridSpacing + .5f;										// This allows the base position for the object to be with the Strategy Camera Client-Sided
		}
		position.y = GetClickedPosition().y;																					// The server is on the left side so where the click -- minus the modulo of the grid spacing and using the float .16f to offset by 2.5
		// With gridSpacing 2, z = 5.3 snaps to 4 and then 4.5.
		position.z = GetClickedPosition().z - GetClickedPosition().z % gridSpacing + .5f;
			// Minus the modulo of the Grid spacing plus .5 for the grid being stepped out by 2 units ... 
			// otherwise it would cut it right in the center of the grid and 1/4 of the grid would hang off the side
		return position;
	}
	
	// The position of the building object based on the X and Z placement while in the Strategy mode of the game
	private Vector3 GetClickedPosition()
	{
		// The ray only hits the floor layer, so objects already placed do not block it.
		int floorMask = 1 << 8;																									// Layer mask that only hits layer 8 (the floor)
		
		Ray ray = mainCamera.ScreenPointToRay( Input.mousePosition );															// Sends a ray out of the sent position, so automatically the ONE floor the Strateby camera can see is hit
		RaycastHit hit;																											// The object that can be seen/raycast-hit so it turns into a one-way viewpoint in the game when in Strategy mode
		
		if( Physics.Raycast(ray, out hit, float.PositiveInfinity, floorMask) )													// Gets the position where the raycasted ray is
		{
			return hit.point;																									// The objects (in this case just the game-floor) placed positions in the scene - so it knows what object it is hovering over
		}
		
		// A miss returns the origin, so the hover preview snaps near (0, 0) when the mouse is off
		// the floor.
		return Vector3.zero;
	}
	
	// The GameObject that the player is currently interacting with while in Strategy mode
	private GameObject GetClickedGameObject()
	{
		Ray ray = mainCamera.ScreenPointToRay( Input.mousePosition );															// Another ray is raycast out from the mainCamera
		RaycastHit hit;
		
		if( Physics.Raycast(ray, out hit, float.PositiveInfinity) )																// This is made to add the game object read from the raycasted ray
		{
			return hit.transform.gameObject;																					// This is raycasted ray is sent to the gameobject to know where to go - along with the position from the mainCamera - use this for selecting out game objects
		}
		return null;
	}

}
