using UnityEngine;

public class EndGameHUD : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnGUI()
    {
        if (GUI.Button (new Rect (50, Screen.height-120, 150, 80), "QUIT GAME"))
	{
	        // Quit the game.
        	if (!Application.isWebPlayer)
        	{
            		Application.Quit();
        	}
	}

        if (GUI.Button (new Rect (225, Screen.height-120, 150, 80), "MAIN MENU"))
        {
		// The 100 is the disconnect timeout in milliseconds.
		if(Network.isClient) Network.Disconnect(100);
		if(Network.isServer)
		{
            		// Network Disconnect if server
            		Network.Disconnect(100);
            		// UnRegister Server
            		MasterServer.UnregisterHost();
		}
            		// Load main menu
            		Application.LoadLevel("MenuScreen");
        }

	// The flag is checked on every GUI pass, so the label follows its current value.
	if(MainCharacter.ServerPlayerIsWinner)
	{
		GUI.Label (new Rect (10, 10, Screen.width, 150), "SERVER PLAYER WINS!");
	}
	else
	{
		GUI.Label (new Rect (10, 10, Screen.width, 150), "CLIENT PLAYER WINS!");
	}
    }
}
