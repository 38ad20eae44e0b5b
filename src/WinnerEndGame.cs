using UnityEngine;
using System.Collections;

public class WinnerEndGame : MonoBehaviour 
{
	public Transform endspot; //The position I want my GameObject to move to
	
	//Sounds
	public AudioSource hit;
	public AudioSource slash;
	public AudioSource laugh;
	
	private bool cutSceneOver = false;
	private bool hasWaited = false;
	
	void Start()
	{
		StartCoroutine(wait(2f));
	}
		
	void Update () 
	{
		// One step a frame, once the two-second wait is over.
		if (!cutSceneOver && hasWaited)
		{
			float stepSize = 0.00082f * Time.deltaTime;
			// Height is not compared; only x and z must match endspot.
			if(gameObject.transform.position.x == endspot.position.x)
			{
				if(gameObject.transform.position.z == endspot.position.z)
				{
					animation.Play("attack");
					hit.Play();
					slash.Play();
					// The laugh follows a second later.
					laugh.PlayDelayed(1);
					cutSceneOver = true;
					return;
				}
			}
		 	// MoveTowards never overshoots, so position eventually equals endspot exactly, which
		 	// the exact equality checks above rely on.
		 	gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, endspot.position, stepSize);
			animation.Play("run");
		}

	}
	public IEnumerator wait (float seconds)
	{
		yield return StartCoroutine(Delay(seconds));
		hasWaited = true;
	}
	IEnumerator Delay (float secs)
	{
		yield return new WaitForSeconds(secs);
	}
}
