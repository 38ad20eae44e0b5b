/*
 * Turns the object red and unplaceable when it touches anything except Terrain, and resets both
 * whenever it moves horizontally.
 */
using UnityEngine;

public class ObjectCollision : MonoBehaviour {

	public bool placeable;
	Vector3 position;
	Color color;

	// Use this for initialization
	void Start () {
		color = transform.gameObject.renderer.material.color;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Changes in y alone never trigger a reset.
		if (transform.position.x != position.x || transform.position.z != position.z)
		{
			transform.gameObject.renderer.material.color = color;
			
			placeable = true;
			position = transform.position;
		}
	}
	
	void OnTriggerEnter(Collider collider)
	{	
		if (collider.name != "Terrain")
		{
			placeable = false;
			
			transform.gameObject.renderer.material.color = Color.red;
		}
	}
}
