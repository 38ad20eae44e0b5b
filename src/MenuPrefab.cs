using UnityEngine;

public class MenuPrefab : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Reissued every frame, so idle comes back after any other clip.
		animation.CrossFade("idle");
	}
}
