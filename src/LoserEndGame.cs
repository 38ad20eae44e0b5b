/*
 * After a two-second delay, slides the object slowly toward endSpot, then plays its death
 * animation and hands it to physics.
 */
using UnityEngine;
using System.Collections;

public class LoserEndGame : MonoBehaviour {

	public Transform endSpot;
	bool hasStarted = false;
	bool hasWaited = false;
	public bool cutSceneOver = false;
	
	void Start()
	{
	}
	
	void Update()
	{
		// The flag makes the wait coroutine start on the first frame only.
		if(hasStarted == false)
		{
			StartCoroutine(wait());
			hasStarted = true;
		}
		
		// One step a frame, once the two-second wait is over.
		if (cutSceneOver == false && hasWaited)
		{
			float speed = 0.0081f * Time.deltaTime;
		
			// Only x is compared; MoveTowards lands exactly on the target, so equality ends the
			// walk.
			if(gameObject.transform.position.x != endSpot.transform.position.x)
			{
				transform.position = Vector3.MoveTowards(transform.position, endSpot.transform.position, speed);
			}
			else
			{
				animation.Play("die");
				gameObject.rigidbody.useGravity = true;
				gameObject.rigidbody.isKinematic = false;
				cutSceneOver = true;
			}
		}
		
	}
	
	public IEnumerator wait()
	{
		yield return StartCoroutine(Delay(2.0f));
		hasWaited = true;
	}
	
	IEnumerator Delay ( float secs )
	{
		yield return new WaitForSeconds(secs);
	}
}
