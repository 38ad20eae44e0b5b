using UnityEngine;

public class SpearCollisionDebug : MonoBehaviour {
	
	// Just used for testing and debgging large amount of spears being generated and hitting all over the place in the world (not currently used in the game environment)

	void OnCollisionEnter () {
		Debug.Log ("Spear!! " );
	}
}
