/*
 * Plays a scripted cutscene frame by frame. A stone monster patrols between two waypoints while
 * the warrior and camera step through a fixed chain of states, and each state moves an object a
 * fixed distance toward a marker until it arrives. OnGUI reads the same animState to choose a
 * caption, so the dialog follows the camera stages. The last state dims worldLight and loads the
 * menu scene, which the skip button can also do at any time.
 */
using UnityEngine;

public class CastleCutSceen : MonoBehaviour {

	public GameObject spartanWarrior;
	public Camera cameraObj;
	
	public GameObject spartanFinalDestination;
	public GameObject spartanChargeDestination;
	
	public GameObject cameraDestination_1;
	public GameObject cameraDestination_2;
	public GameObject cameraDestination_3;
	public GameObject cameraDestination_4;
	public GameObject cameraDestination_5;
	public GameObject cameraDestination_6;
	public GameObject cameraDestination_final;
	
	public GameObject stoneMonster;
	public GameObject stoneManStart;
	public GameObject stoneManEnd;
	
	enum AnimState
	{
    	Begin,
		CastleReached,
		GreetingDone,
		MageDialog_1,
		MageDialog_Done,
		KingDialog_Done,
		KingDialog_2,
		MageDialog_2,
		KingCharge,
		End
	}
	
	private AnimState animState = AnimState.Begin;
	private bool saluteStarted = false;
	/// <summary>
	/// Arrival tolerance for most stages: a marker counts as reached once both tested coordinates
	/// are within 0.1 of it, whatever the third axis is.
	/// </summary>
	private readonly float DELTA = 0.1f;
	/// <summary>
	/// Distance per frame, not per second; a 3-unit patrol leg takes 200 frames.
	/// </summary>
	private readonly float MONSTER_SPEED = 0.015f;
	
	public Light worldLight;
	
	/// <summary>
	/// Patrol direction: false walks toward stoneManEnd and true walks back toward stoneManStart.
	/// It flips on arrival so the monster turns and walks the other way.
	/// </summary>
	private bool turnStoneMonster = false;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
		// Only these two are checked; stoneMonster, its waypoints and every destination marker are
		// used unchecked and must be assigned.
		if (spartanWarrior != null && cameraObj != null)
		{
			stoneMonster.animation.CrossFade("walk");
			
			if (turnStoneMonster == false)
			{
				stoneMonster.transform.position = Vector3.MoveTowards(stoneMonster.transform.position, 
 																stoneManEnd.transform.position, 
																MONSTER_SPEED);
				// Arrival tests x and z only, so a height difference never blocks the turn.
				if (Mathf.Abs(stoneMonster.transform.position.x - stoneManEnd.transform.position.x) <= DELTA)
				{
					if (Mathf.Abs(stoneMonster.transform.position.z - stoneManEnd.transform.position.z) <= DELTA)
					{
						turnStoneMonster = !turnStoneMonster;
						stoneMonster.transform.LookAt(stoneManStart.transform.position);
					}
				}
			}
			else
			{
				stoneMonster.transform.position = Vector3.MoveTowards(stoneMonster.transform.position, 
 																stoneManStart.transform.position, 
																MONSTER_SPEED);
				if (Mathf.Abs(stoneMonster.transform.position.x - stoneManStart.transform.position.x) <= DELTA)
				{
					if (Mathf.Abs(stoneMonster.transform.position.z - stoneManStart.transform.position.z) <= DELTA)
					{
						turnStoneMonster = !turnStoneMonster;
						stoneMonster.transform.LookAt(stoneManEnd.transform.position);
					}
				}	
			}
			
			// Each state does one step per frame and advances by setting animState, in the order
			// Begin, CastleReached, GreetingDone, MageDialog_1, MageDialog_Done, KingDialog_2,
			// KingDialog_Done, MageDialog_2, KingCharge, End.
			switch (animState)
			{
				case AnimState.Begin: //camera-panning
					spartanWarrior.animation.CrossFade("run");
					
					// The warrior moves 0.15 per frame and the camera 0.14, so the camera trails.
					// A warrior 30 units away arrives after 200 frames, and only the warrior's
					// arrival ends this state.
					spartanWarrior.transform.position = Vector3.MoveTowards(spartanWarrior.transform.position, 
																		spartanFinalDestination.transform.position, 
																		0.15f);
					cameraObj.transform.position = Vector3.MoveTowards(cameraObj.transform.position,
																		cameraDestination_1.transform.position,
																		0.14f);
					cameraObj.transform.LookAt(spartanWarrior.transform.position);
				
					if (Mathf.Abs(spartanWarrior.transform.position.x - spartanFinalDestination.transform.position.x) <= DELTA)
					{
						if (Mathf.Abs(spartanWarrior.transform.position.z - spartanFinalDestination.transform.position.z) <= DELTA)
						{
							animState = AnimState.CastleReached;
						}
					}
					break;

				case AnimState.CastleReached: 
					cameraObj.transform.position = Vector3.MoveTowards(cameraObj.transform.position,
																		cameraDestination_2.transform.position,
																		0.05f);
		
					// Starts the salute cross-fade once instead of every frame. The flag is set
					// immediately, so the next check is always true.
					if (saluteStarted == false)
					{
						spartanWarrior.animation.CrossFade("salute");
						saluteStarted = true;
					}
					
					if (saluteStarted)
					{
						// Unlike the other stages, this one tests x and y rather than x and z.
						if (Mathf.Abs(cameraObj.transform.position.x - cameraDestination_2.transform.position.x) <= DELTA)
						{
							if (Mathf.Abs(cameraObj.transform.position.y - cameraDestination_2.transform.position.y) <= DELTA)
							{
								animState = AnimState.GreetingDone;
							}
						}
					}
					break;
			
				case AnimState.GreetingDone: //spartan greeting
						spartanWarrior.animation.CrossFade("idle");
						cameraObj.transform.position = Vector3.MoveTowards(cameraObj.transform.position,
																		cameraDestination_3.transform.position,
																		0.05f);
						if (Mathf.Abs(cameraObj.transform.position.x - cameraDestination_3.transform.position.x) <= DELTA)
						{
							if (Mathf.Abs(cameraObj.transform.position.z - cameraDestination_3.transform.position.z) <= DELTA)
							{
								Debug.Log("Greeting done");
								animState = AnimState.MageDialog_1;
							}
						}
						break;
				
				case AnimState.MageDialog_1: //mage dialog starts
					cameraObj.transform.position = Vector3.MoveTowards(cameraObj.transform.position,
																		cameraDestination_4.transform.position,
																		0.015f);
					if (Mathf.Abs(cameraObj.transform.position.x - cameraDestination_4.transform.position.x) <= DELTA)
					{
						if (Mathf.Abs(cameraObj.transform.position.z - cameraDestination_4.transform.position.z) <= DELTA)
						{
							animState = AnimState.MageDialog_Done;
						}
					}
					
					break;
			
				case AnimState.MageDialog_Done: //mage talks
					// Jump cut: the camera takes this marker's position and rotation in a single
					// frame, so this state lasts only one frame.
					cameraObj.transform.position = cameraDestination_5.transform.position;
					cameraObj.transform.rotation = cameraDestination_5.transform.rotation;
					
					animState = AnimState.KingDialog_2; //king dialog
					break;
			
			
				case AnimState.KingDialog_2:	//king talks
					
					cameraObj.transform.position = Vector3.MoveTowards(cameraObj.transform.position,
																		cameraDestination_6.transform.position,
																		0.015f);
					
					if (Mathf.Abs(cameraObj.transform.position.x - cameraDestination_6.transform.position.x) <= DELTA)
					{
						if (Mathf.Abs(cameraObj.transform.position.z - cameraDestination_6.transform.position.z) <= DELTA)
						{
							animState = AnimState.KingDialog_Done;
						}
					}
			
					break;
			
				case AnimState.KingDialog_Done: // done talking
					// Another one-frame jump cut, back to the third marker's pose.
					cameraObj.transform.position = cameraDestination_3.transform.position;
					cameraObj.transform.rotation = cameraDestination_3.transform.rotation;
					
					animState = AnimState.MageDialog_2;
					
					break;
				
				case AnimState.MageDialog_2:
					cameraObj.transform.position = Vector3.MoveTowards(cameraObj.transform.position,
																		cameraDestination_4.transform.position,
																		0.015f);
					
					// Exact equality works because MoveTowards returns the target itself once it
					// is within one step.
					if (cameraObj.transform.position.x == cameraDestination_4.transform.position.x)
					{
						if (cameraObj.transform.position.z == cameraDestination_4.transform.position.z)
						{
							animState = AnimState.KingCharge;
							// Only the position changes here, and KingCharge re-aims the camera at
							// the warrior every frame.
							cameraObj.transform.position = cameraDestination_5.transform.position;
						}
					}
					
					break;
					
				case AnimState.KingCharge: //final cutscene
					spartanWarrior.animation.CrossFade("charge");
					
					spartanWarrior.transform.position = Vector3.MoveTowards(spartanWarrior.transform.position, 
						spartanChargeDestination.transform.position, 
						0.25f);
					cameraObj.transform.position = Vector3.MoveTowards(cameraObj.transform.position,
						cameraDestination_final.transform.position,
						0.21f);
					cameraObj.transform.LookAt(spartanWarrior.transform.position);
					
					// Exact match for the same reason: MoveTowards lands exactly on the charge
					// marker.
					if (spartanWarrior.transform.position.x == spartanChargeDestination.transform.position.x)
					{
						if (spartanWarrior.transform.position.z == spartanChargeDestination.transform.position.z)
						{
							
							animState = AnimState.End;	
						}
					}
			
					break;
					
				case AnimState.End: //cutscene end
				// Dims the light by 0.1 per frame; starting from intensity 1, it reaches zero
				// after about ten frames.
				worldLight.intensity -= 0.1f;
				if (worldLight.intensity <= 0.0f)
				{
					Application.LoadLevel("MenuScreen");
				}
				break;
				
				default:
					//empty
					break;
			}
		}

	}
	
	
	// text stuff
	void OnGUI()
	{
		// Captions are keyed to animState, so each line stays up as long as its stage lasts.
		// States without a case draw no text.
		switch (animState)
		{
			
			case AnimState.CastleReached:
				// A 1000-wide box at half the screen width minus 500 is centred, and height minus
				// 100 places it in the bottom 100 pixels. GreetingDone repeats this text, so it
				// stays up across both stages.
				GUI.Label (new Rect( Screen.width*0.5f -500, Screen.height - 100, 1000, 100), "I am an architect, of sorts. I have traveled far and wide and learned many tricks and spells that make my design the greatest in all the lands! Alas, in this world of man only one thing can keep each day from being our last. So, I sought out to work for a King!");
			break;
			
			case AnimState.GreetingDone:
				GUI.Label (new Rect( Screen.width*0.5f -500, Screen.height - 100, 1000, 100), "I am an architect, of sorts. I have traveled far and wide and learned many tricks and spells that make my design the greatest in all the lands! Alas, in this world of man only one thing can keep each day from being our last. So, I sought out to work for a King!");
			break;
			
			case AnimState.MageDialog_1:
				// A narrower 500-wide box, centred by subtracting half its width.
				GUI.Label (new Rect( Screen.width*0.5f - 250, Screen.height - 100, 500, 100), "And what is this great design that you have so much pride in?");
			break;
			
			case AnimState.KingDialog_2:
				GUI.Label (new Rect( Screen.width*0.5f - 250, Screen.height - 100, 500, 100), "I am a dungeon master with the mark of conjurer.");
			break;
			
			case AnimState.MageDialog_2:
				GUI.Label (new Rect( Screen.width*0.5f - 500, Screen.height - 100, 1000, 100), "Is that so... you claim to be the best in the land? Surely, someone so bold as to force an audience with me, then make such claims must have some courage to him! I say, you should be tested! Go on! Show me what you can do!");
			break;
		}
			
		//Skip cutscene button
		if(GUI.Button(new Rect(Screen.width - 180, 30, 150, 80), "SKIP CUTSCENE")) 
		{
			// Drawn on every GUI pass whatever the state, and it loads the same scene as the End
			// fade.
			Application.LoadLevel("MenuScreen");
		}
	}
	
}
