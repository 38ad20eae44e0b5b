using UnityEngine;
/*
MouseOrbit Commands
Middle mouse drag to orbit
Mouse wheel to zoom in and out
W to move up
S to move down
D to move right
A to move left
*/
[AddComponentMenu("Camera-Control/Mouse Orbit with zoom")]
public class MouseOrbit : MonoBehaviour {
	/// <summary>
	/// Point the camera orbits around and pans. W/A/S/D move this point, and each network role
	/// clamps it to its own half of the map.
	/// </summary>
	public Vector3 targetPosition;
		
	/// <summary>
	/// Yaw in degrees. It is applied as the Y Euler angle.
	/// </summary>
	float x = 0.0f;
	public float distance = 5.0f;
	public float xSpeed = 120.0f;
	public float ySpeed = 120.0f;				//Should no longer be set in the editor, please edit here if needed
	public float yMinLimit = -20f;
	public float yMaxLimit = 80f;
	public float distanceMin = .5f;
	public float distanceMax = 15f;

	/// <summary>
	/// Pitch in degrees. ClampAngle keeps it between yMinLimit and yMaxLimit.
	/// </summary>
	float y = 20.0f;
	
	public float panSpeed = 10.0f;

	void Start () {
	    Vector3 angles = transform.eulerAngles;
	    x = angles.y;
	    y = angles.x;
	
		// Make the rigid body not change rotation
   		if (rigidbody)
			rigidbody.freezeRotation = true;
		
			// These override the angles read from the transform, so every session starts at 45°
			// pitch and 45° yaw.
			y = 45.0f;
			x = 45.0f;
	}
	
	void Update () {


		if(Input.GetMouseButton(2))
		{
			// Yaw speed is scaled by distance, so orbiting is faster when zoomed out. At distance
			// 10 and one unit of mouse X, yaw moves 120 * 10 * 0.02 = 24°.
			x += Input.GetAxis("Mouse X") * xSpeed * distance * 0.02f;
			y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
		}

		y = ClampAngle(y, yMinLimit, yMaxLimit);
		
		Quaternion rotation = Quaternion.Euler(y, x, 0);
		
		// One wheel notch of 0.1 moves the camera 0.5 units closer. The result always stays within
		// 0.5 to 15.
		distance = Mathf.Clamp(distance - Input.GetAxis("Mouse ScrollWheel") * 5, distanceMin, distanceMax);
		RaycastHit hit;
		if (Physics.Linecast (targetPosition, targetPosition, out hit)) 
		{
			distance -= hit.distance;
		}

		// The camera sits behind the target along its local -Z axis, then rotation swings it
		// around the target.
		Vector3 negDistance = new Vector3(0.0f, 0.0f, -distance);
		// The position is computed before this frame's pan, so W/A/S/D changes show up on the next
		// frame.
		Vector3 position = rotation * negDistance + targetPosition;

		// Rotating the camera's right vector by these angles about world up gives the pan
		// direction. -90 gives forward, -180 left, -270 back and 0 right.
		if (Input.GetKey (KeyCode.W))
		{
			// up pan
			Vector3 newDir = Quaternion.AngleAxis (-90, Vector3.up) * transform.right * Time.deltaTime *panSpeed;
			targetPosition = targetPosition + newDir;
		}
		
		if (Input.GetKey (KeyCode.A))
		{
			// left pan
			Vector3 newDir = Quaternion.AngleAxis (-180, Vector3.up) * transform.right * Time.deltaTime * panSpeed;

			targetPosition = targetPosition + newDir;
		}

		if (Input.GetKey (KeyCode.S))
		{
			// down pan
			Vector3 newDir = Quaternion.AngleAxis (-270, Vector3.up) * transform.right * Time.deltaTime * panSpeed;
			targetPosition = targetPosition + newDir;
		}

		if (Input.GetKey (KeyCode.D))
		{
			// right pan
			Vector3 newDir = Quaternion.AngleAxis (  0, Vector3.up) * transform.right * Time.deltaTime * panSpeed;
			targetPosition = targetPosition + newDir;
		}	
		
		// Each role gets its own rectangle of target positions. Changing the map layout means
		// updating both sets of bounds.
		if (Network.isClient)				//Sets camera bounds to client (right side)
		{
			if (targetPosition.x > 45f)
				targetPosition.x = 45f;
			if (targetPosition.x < 0f)
				targetPosition.x = 0f;
			
			if (targetPosition.z > 55f)
				targetPosition.z = 55f;
			if (targetPosition.z < 2f)
				targetPosition.z = 2f;
		}
		
		if (Network.isServer)				//Sets camera bounds to server (left side)
		{
			if (targetPosition.x > -38f)
				targetPosition.x = -38f;
			if (targetPosition.x < -85)
				targetPosition.x = -85f;
			
			if (targetPosition.z > 55f)
				targetPosition.z = 55f;
			if (targetPosition.z < 2f)
				targetPosition.z = 2f;
		}
	
		transform.rotation = rotation;
		
		transform.position = position;						//Transform of the object (^^rotation, ^^position)
	}
	
	/// <summary>
	/// This wraps only once, so 370 becomes 10 before clamping. Inputs beyond ±720 are not fully
	/// wrapped.
	/// </summary>
	public static float ClampAngle (float angle, float min, float max) {
		if (angle < -360f)
			angle += 360f;
		if (angle > 360f)
			angle -= 360f;
		//Added to solve the strange reaction of the camera immediately backgoing half way if it goes over/under 360
		return Mathf.Clamp (angle, min, max);
	}
}
