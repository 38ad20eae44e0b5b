/*
 * Turns the light and flame off while a Dirt or Dirt2 clone stays in this trigger, and back on
 * once none does.
 */
using UnityEngine;

public class LightSwitch : MonoBehaviour {
	
	public GameObject light;
	public GameObject flame;
	bool trigger;
	
	// Use this for initialization
	void Start () {
		light.SetActive (false);
		flame.SetActive (false);
	}
	
	void OnTriggerStay(Collider other){
		if (other.gameObject.name == "Dirt(Clone)" || other.gameObject.name == "Dirt2(Clone)"){
			light.SetActive (false);
			flame.SetActive (false);
			trigger = true;
		}
	}
	
	void FixedUpdate(){
		if (trigger == false){
			light.SetActive (true);
			flame.SetActive (true);
		}
		// Cleared each step, so contact must be reported again to keep them dark.
		trigger = false;
	}
	
}
