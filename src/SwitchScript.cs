using UnityEngine;

public class SwitchScript : MonoBehaviour {
	
	// Used to call the boolean state of the game
	public GameObject rpgCam;
	public GameObject strategyCam;
	public static bool escapePressed;
	public static bool strategyMode = false;
	private bool swapped;
	public static bool swap;

	/// <summary>
	/// strategyMode is forced to false and then flipped by SwapStates, so the scene actually starts
	/// in strategy mode.
	/// </summary>
	void Start () {
		
		// This will always set the game to begin as RPG Mode
		strategyMode = false;
		swap = false;
		SwapStates();
	}
	
	void Update () {
		// If player presses esc key while in RPG mode, they will automatically be placed back into the Strategy mode camera view
		if( Input.GetKeyDown( KeyCode.Escape ) && !strategyMode)
		{
			escapePressed = true;
		}		
		
		if(rpgCam != null && strategyCam != null)
		{
			// swapped makes this fire once per request until Escape or swap resets it.
			if(HUD.dunrunModeSelected && !swapped && HUD.canRez)
			{
				swapped = true;
				
				SwapStates();
			}
			
			if(escapePressed && swapped)
				{
				HUD.toolbarInt = -1;
					
				escapePressed = false;
					
				swapped = false;
					
				SwapStates();
				
				}
			
			if(swap)
			{
				
				HUD.toolbarInt = -1;
				
				swapped = false;
				
				SwapStates();
				
				swap = false;
			}
		}
	}
	
	// This swaps the states from strategy mode to dungeon runner mode - the camera swapping within the game
	private void SwapStates()
	{
		// An AudioSource is required on this object, or every swap fails here.
		audio.Play();
		
		// This updates the states as they are swapped
		strategyMode = !strategyMode;
	
		// Sets the strategy cam to true.  Meaning the strategy scamera is showing true to the player
		if(strategyCam != null) {
		strategyCam.SetActive(strategyMode);	
		
			if(strategyCam.camera != null) {
				strategyCam.GetComponent<AudioListener>().enabled = strategyMode;
				strategyCam.camera.enabled = strategyMode;		
				// The RPG block below runs after this one and turns fog on again in RPG mode.
				RenderSettings.fog = false;
				HUD.shovelSelected = false;
				HUD.dunrunModeSelected = false;
				
				HUD.enemiesSelected = false;
				HUD.trapsSelected = false;
				HUD.powerupsSelected = false;
				
			}
		}
		
		// When the alternate state is called, the dungeon-runner RPG mode is then shows as true for the player
		if(rpgCam != null) {
			rpgCam.SetActive(!strategyMode); 
			
			if(rpgCam.camera != null) {
				rpgCam.GetComponent<AudioListener>().enabled = !strategyMode;
				rpgCam.camera.enabled = !strategyMode;
				RenderSettings.fog = !strategyMode;
			}
		}
	}	
}
