using UnityEngine;

public class AI : MonoBehaviour {
	
	// Melee attack distance of AI
	private const float ATTACK_DISTANCE = 1.5f;
	
	//Stat-related variables
	public int health = 20;
	
	// AI state enum
	enum State
	{
    	Idle,
		Chasing,
		Attacking,
		GettingHit,
		Dying
	}
	
	// Current AI state
	private State AIState;
	
	// Player object
	private GameObject Player;
	
	// Chase distance of ai
	public float CHASE_DISTANCE;
	
	private float distance;
	
	/// <summary>
	/// Static fields are shared by every AI instance, so the last AI to update decides the value.
	/// </summary>
	public static bool attacking = false;
	public GameObject weapon;
	public bool useWeapon = true;
	public float chaseSpeed = 0.05f;
	
	public static string playerTag = string.Empty;
	
	public int playerDmgMultiplier;
	private bool isDead = false;
	
	public GameObject player1Weapon;
	private bool hasGottenWeapon = false;
	
	public static int fullHealth;
	public static int curHealth;
	public static bool displayHealth;
	
	public Vector3 deathPosition;
	private static MainCharacter mc1Script;
	private bool deathPosSet;
	
	private static GameObject thisObject;
	
	void Start()
	{
		fullHealth = health;
		distance = float.MaxValue;
		AIState = State.Idle;
	}
	
	[RPC]
    void OnReceiveState()
    {
		gameObject.animation.Play("die");
        deathPosition = gameObject.transform.position;
		isDead = true;
    }
	
	// Update called once per frame
	void Update () 
	{
		// if this object is the network object you own
		if (networkView.isMine)
		{
			// The owned instance never enables its weapon collider, since useWeapon stays false
			// here.
			useWeapon = false;
			
			// The server's AI targets the object tagged Client and the client's AI targets the one
			// tagged Server.
			if (Network.isServer && Player == null)
			{
				Player = GameObject.FindWithTag("Client");
			}
			if (Network.isClient && Player == null)	
			{
				Player = GameObject.FindWithTag("Server");
			}	
			
		}
		else
		{
			if (Player == null)
			{
				// Non-owned copies find their target by object name instead of by tag.
				Player = GameObject.Find("skeletonFresh 1(Clone)");
			}
		}

		//Set local variables
		curHealth = health;
		
		// strategists don't display AI health bars
		if (SwitchScript.strategyMode)
		{
			displayHealth = false;
		}
		
		//If not dead already
		if (isDead == false)
		{
			if (health <= 0)
			{
				AIState = State.Dying;
			}
			
			// While hasGottenWeapon is false, the target's weapon is fetched again each frame.
			if (Player != null && hasGottenWeapon == false)
			{
				mc1Script = (MainCharacter) Player.GetComponent(typeof(MainCharacter));
				player1Weapon = mc1Script.getWeapon();
			}
				
			// If player within range
			if (Player != null && AIState != State.Dying && gameObject != null)
			{
				// Calculate distance from player
				distance = Vector3.Distance(Player.transform.position, gameObject.transform.position);
				
				// Melee Attack
				if (distance <= ATTACK_DISTANCE)
				{
					AIState = State.Attacking;
				}
				// Chase target
				else if ((distance > ATTACK_DISTANCE) && (distance <= CHASE_DISTANCE))
				{
					AIState = State.Chasing;
				}
				// Otherwise target is too far away, so go back to idle
				else
				{
					AIState = State.Idle;
				}				
			}
			
			// Handle animations
			if (gameObject != null)
			{
				switch(AIState)
				{
					// attack teammates
					case State.Attacking :
						gameObject.animation.CrossFade("attack");
						attacking = true;
						
						break;
					case State.Chasing :
						//play audio while chasing, from its start to its end
						if (gameObject.audio != null && !gameObject.audio.isPlaying) 
						{
							gameObject.audio.Play ();
						}
						attacking = false;
						
						// Get player's current position and set this as 'lookAt' point
						gameObject.transform.LookAt(Player.transform.position);
				
						gameObject.animation.CrossFade("run");
					
						//Move towards the player
						gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position,
																			Player.transform.position,
																			chaseSpeed);
						
						break;
						
					case State.GettingHit :
						attacking = false;
						gameObject.animation.CrossFade("gethit", 1.0f);
						Debug.Log("Playing gethit!");
					break;
						
					case State.Dying :
						// Non-owners tell the other peers to play the death and freeze at their
						// own position.
						if (!networkView.isMine)
						{
							networkView.RPC ("OnReceiveState", RPCMode.Others, new object[0]);
						}
						
						// Holds the body where the killing hit landed.
						gameObject.transform.position = deathPosition;
						
						attacking = false;
						displayHealth = false;
						gameObject.animation.CrossFade("die");
						weapon.collider.enabled = false;
						Physics.IgnoreCollision(gameObject.collider, Player.collider); //although dead, AI still hurts player if still colliding
						
						CostScript cs = (CostScript) gameObject.GetComponent("CostScript");
						
						if (cs)
						{
							// Paid once, because isDead set below stops this case from running
							// again. A Cost of 10 with bonusKillGold 5 pays 15.
							MainCharacter.UpdateMoney(cs.Cost + MainCharacter.bonusKillGold); // reward
						}
						
						gameObject.rigidbody.isKinematic = true;	
						isDead = true;		
						
					break;
						
					case State.Idle :
						attacking = false;
						gameObject.animation.CrossFade("idle");	
						
					break;
					
					default:
					break;
				
				}
			}		
			
			if (attacking && useWeapon)
			{
				weapon.collider.enabled = true;	
			}
			else
			{
				weapon.collider.enabled = false;
			}
		}
		else
		{
			gameObject.transform.position = deathPosition;
			// Non-owned copies are removed on the network once the die clip stops.
			if (!gameObject.animation.IsPlaying("die") && !networkView.isMine)
			{
				//destroy after death animation
				Network.Destroy(gameObject.networkView.viewID);
			}

		}
		
	}
	
	public static void CreateAI(GameObject obj)
	{
		thisObject = obj;
	}
	
	void OnTriggerEnter(Collider col)	
	{
		if (col.gameObject.CompareTag("spear"))
		{
			Debug.Log("Spear trigger has collided!");
			if (MainCharacter.attacking)
			{
				// Each spear hit while MainCharacter.attacking takes 5, so the default 20 health
				// reaches 0 on the fourth hit.
				health -= 5;
				Debug.Log("AI is hit! health left: " + health);
				
				displayHealth = true;
				
				if (health <= 0)
				{
					AIState = State.Dying;
					
					// The death position is captured only on the first lethal hit, so later hits
					// don't move the body.
					if (!deathPosSet)
					{
						deathPosition = gameObject.transform.position;
						
						if (!gameObject.rigidbody.isKinematic)
						{
							gameObject.rigidbody.velocity = Vector3.zero;
							gameObject.rigidbody.angularVelocity = Vector3.zero; 
						}
						
						deathPosSet = true;
					}
					
					displayHealth = false;
				}
				else
				{
					// ATTACK_DISTANCE, 1.5, is used here as the fade length in seconds.
					gameObject.animation.CrossFade("gethit", ATTACK_DISTANCE);
					AIState = State.GettingHit;
				}
			}
		}
	}
	
}
