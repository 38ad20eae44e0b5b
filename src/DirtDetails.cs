using UnityEngine;

public class DirtDetails : MonoBehaviour {

	public int x;
	public int z;

	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
		// Copies the GridPosition coordinates every frame, so x and z always track it.
		x = GetComponent<GridPosition>().x;
		z = GetComponent<GridPosition>().z;
	}
}
