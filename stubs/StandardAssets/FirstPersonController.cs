// A plain stand-in for the engine's standard first-person controller, which is not in src/ and
// can't be had: W/A/S/D move the object along its facing at a walking pace and "Mouse X" turns it.
// No physics: it walks through walls.
using UnityEngine;

public class FirstPersonController : MonoBehaviour
{
	public float speed = 6f;
	public float sensitivity = 1f;

	void Update()
	{
		transform.rotation = Quaternion.AngleAxis(Input.GetAxis("Mouse X") * sensitivity, Vector3.up) * transform.rotation;
		Vector3 move = Vector3.zero;
		if (Input.GetKey(KeyCode.W))
			move += Vector3.forward;
		if (Input.GetKey(KeyCode.S))
			move -= Vector3.forward;
		if (Input.GetKey(KeyCode.D))
			move += Vector3.right;
		if (Input.GetKey(KeyCode.A))
			move -= Vector3.right;
		transform.position = transform.position + transform.rotation * move * speed * Time.deltaTime;
	}
}
