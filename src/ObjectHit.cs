using UnityEngine;

public class ObjectHit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.tag == ("spear"))
		{
			Debug.Log ("Hit!");
			// Destroys only this component. The GameObject stays in the scene.
			Destroy(this);
		}
	}
}
