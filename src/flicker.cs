using UnityEngine;
using System.Collections;

//This takes the Lantern and makes it light flicker.  In this case the light flickers in a random spurts with a static amount...We coded it this way because it looked more like a body of light versus a flame
//flame in our game is more thought of as a ball of light that is NOT changing in dimention, and random amounts of light emit from it. Similar to a Fluorscent light bulb if thats not too far fetched to say

public class flicker : MonoBehaviour {
	public GameObject lantern;
	private Light flameLight;


	// Now functions return an IEnumerator so that they can be used with StartCoroutine
	
	/* Coroutines allow a function to run it's own code loop until a condition is met. Examples of this could be for a totorial to know that all events that need to occur have completed and the tutorial can finish, 
	 const listener messages and continue with the rest of the game
	 or for a dialoge that is being typed out similar to an old typewrite,  the code loop for a Coroutine doesnt need to run to completion it can be exited by a Stop Coroutine, 
	but the code will run fully in this scene so I wold recommend trying in other scenes to break the coroutine
	*/
	/* By using a coroutine for this function it is actually not even noticable that the flame is flickering at low light, we would not recommend using a coroutine for high speed events that need speed 
	 * and fluidity, for it can be seen as I increased the flicker max nad min values it being visible by looking at it up close
	 * Coroutines are more or less for debugging and slower code events like UI happenings*/
	
	void Start () {
	flameLight = GetComponent<Light>();
		StartCoroutine(Flicker()); // call as required
	}
	
	IEnumerator Flicker() {
	// Loops until the coroutine stops, which happens when this object is disabled or destroyed.
	while(true) {
		
		// Flicker
		light.intensity = Random.Range(.7f, .8f);
		
		// Move the point light around the flame, placing Lantern as the source of the flicker
		lantern.transform.position = new Vector3(lantern.transform.parent.transform.position.x + Random.Range(-0.01f,0.02f), lantern.transform.parent.transform.position.y+ Random.Range(-0.01f,0.02f), lantern.transform.parent.transform.position.z + Random.Range(-0.01f,0.02f));
		// Sets the Maximum and Minimum ODDs for the flicker to happen. ie: like a static effect it's taking num + 1 where num = -.01 starting point
		//Random functions are the one of the least taxing (TM) effects on the system incase someone wants to do a highly optimized random function themselves, but we dont feel its neccesary in this case.
		
		//Wait.  
		// 0.2f = 1/.2 seconds per action flicker (in this case every 1/5th a second)  so for every time the function runs, it waits 1/5th of a second before continueing the code in the next iteration of the function
		yield return new WaitForSeconds(0.2f);
	}
	}
	void Update () {
	}
}
