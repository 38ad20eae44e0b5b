/*
 * Runs one networked player: it tracks health, money and placement bonuses in static fields that
 * other scripts read and change, and draws the timer, health bars and money on screen. Each frame
 * Update rebuilds both health bar rectangles from the current values, turns the weapon collider on
 * or off from the shared attack flag and caches the clock for OnGUI. Trigger contacts apply hits,
 * pickups, traps and the goal. Money and placement counts are kept apart for the server and the
 * client and chosen by the current network role.
 */
using UnityEngine;
using System.Collections;

public class MainCharacter : MonoBehaviour {
	public GameObject weapon;
	public static int MAX_HEALTH = 100;
	/// <summary>
	/// Static, so the value is shared by every instance and survives scene loads until Start
	/// refills it.
	/// </summary>
	static int health = MAX_HEALTH;
	public static float dmgMultiplier = 1f;
	public static bool attacking = false;
	static int serverMoney = 0;
	static int clientMoney = 0;
	public Texture2D healthBarImage;
	/// <summary>
	/// Built once at field setup, so it keeps the screen width of that moment.
	/// </summary>
	Rect moneyRect = new Rect(Screen.width - 50, 10f, 45f, 20f);
	public Rect barRect;
	public Rect AIRect;
	public Vector3 trappedPosition;
	public GameObject InvisibleBox;
	public static bool ServerPlayerIsWinner;
	public static bool isTrapped = false;

	public AudioSource hit;
	public AudioSource slash;
	public AudioSource lowHealthBreathing;
	public AudioSource powerUp;
	public AudioSource barrelBuff;
	public AudioSource crudeBomb;
	public AudioSource bearTrapChains;
	public static AudioSource swordSlash;

	public bool hasSetTag;

	public bool ignoredObjSelfCollision;

	static int serverPlacedBarrels = 0;
	static int clientPlacedBarrels = 0;
	static int serverPlacedChests = 0;
	static int clientPlacedChests = 0;
	public static int bonusKillGold = 0;

	public float healthBarAmount = 100f;

	public GameObject[] serverPlayerObjs;
	public GameObject[] clientPlayerObjs;


	int minutes;
	int seconds;

	void Start(){
		// Width is the full bar scaled by health over maximum: with 50 of 100 health and a 1000
		// pixel screen, (400 - 10) / 2 gives 195.
		barRect = new Rect (10, 25f, (Screen.width * 0.4f - 10f) / ((float)MAX_HEALTH / health), 20f);
		MAX_HEALTH = 100;
		refillHealth ();
		bonusKillGold = 0;
		dmgMultiplier = 1f;
		swordSlash = slash;
		serverMoney=1000;
		clientMoney=1000;
	}

	// Update is called once per frame
	void Update () {

		// hasSetTag is set only once a "Player" object is found, so the search repeats every frame
		// until then. That object gets the role opposite to this one.
		if (!hasSetTag){
			if (gameObject.tag == "Client" && GameObject.FindWithTag("Player") != null){
				GameObject.FindWithTag("Player").tag = "Server";
				hasSetTag = true;
			}
			if (gameObject.tag == "Server" && GameObject.FindWithTag("Player") != null){
				GameObject.FindWithTag("Player").tag = "Client";
				hasSetTag = true;
			}
		}
		// Skipped at zero health or below, so neither ratio divides by zero nor gives a negative
		// width.
		if (health > 0 && AI.curHealth!=0){
			barRect = new Rect (10, 25f, (Screen.width * 0.4f - 10f) / ((float)MAX_HEALTH / health), 20f);
			AIRect = new Rect (Screen.width * 0.55f + 10f, 25f, (Screen.width * 0.4f - 10f) / (AI.fullHealth / AI.curHealth), 20f);
		}
		// The weapon collider is enabled only while the shared attack flag is true, so hits
		// register only during an attack.
		attacking = CreateWorld.attacking;

		if (attacking == true) {
			weapon.collider.enabled = true;
		} else {
			weapon.collider.enabled = false;
		}

		if (health < 30 && health > 0 && !lowHealthBreathing.isPlaying){
			lowHealthBreathing.Play ();
		}

		// Cached here because OnGUI runs several times a frame.
		minutes = HUD.GetMinutes ();
		seconds = HUD.GetSeconds ();
	}
	
	public static int GetHealth (){
		return health;
	}
	
	public static void refillHealth (){
		health = MAX_HEALTH;
	}
	
	public GameObject getWeapon(){
		return weapon;
	}

	
	void OnTriggerEnter(Collider collider){
		// Enemy hits subtract health only outside strategy mode. Pickups, bombs, traps and the
		// goal act in either mode.
		if (collider.gameObject.name == "dagger" & !SwitchScript.strategyMode) {
			health -= 4;
			hit.Play ();
		}
		if (collider.gameObject.name == "RightArm" & !SwitchScript.strategyMode) {
			health -= 8;
			hit.Play ();
		}
		if (collider.gameObject.name == "weapon_L" & !SwitchScript.strategyMode) {
			health -= 12;
			hit.Play ();
		} 
		if (collider.gameObject.name == "Chest(Clone)") {
			MAX_HEALTH += 5;
			health += 10;
			powerUp.Play ();
			// Destroying the pickup through the network removes it for both players.
			Network.Destroy(collider.gameObject.networkView.viewID);
		}
		if (collider.gameObject.name == "CrudeBomb(Clone)") {
			crudeBomb.Play ();
			health -= 15;
			Network.Destroy(collider.gameObject.networkView.viewID);
		}
		if (collider.gameObject.name == "BearTrap(Clone)") {
			bearTrapChains.Play ();
			Network.Destroy(collider.gameObject.networkView.viewID);
			StartCoroutine (TrapPlayer ());
		}
		if (collider.gameObject.name == "Bip001 R Hand" & !SwitchScript.strategyMode) {
			health -= 5;
			hit.Play ();
		}
		
		if (collider.gameObject.name == "Bone04(mirrored)" & !SwitchScript.strategyMode) {
			health -= 30;
			hit.Play ();
		}
		
		if (collider.gameObject.name == "WoodBarrel(Clone)") {
			MAX_HEALTH += 5;
			health += 5;
			barrelBuff.Play ();
			Network.Destroy(collider.gameObject.networkView.viewID);
		}
		// The winner flag comes from this player's own role tag before the end scene loads.
		if (collider.gameObject.name == "Goal") {
			if (gameObject.tag == "Server"){
				ServerPlayerIsWinner = true;
			}
			if (gameObject.tag == "Client"){
				ServerPlayerIsWinner = false;
			}
			Application.LoadLevel ("EndGame");
		}
	}

	/// <summary>
	/// Spawns a networked box at the player's position, holds the trapped flag for 3 seconds, then
	/// removes that box.
	/// </summary>
	System.Collections.IEnumerator TrapPlayer(){
		// Spawned over the network, so the box shows for both players and the destroy below
		// removes it everywhere.
		GameObject box = (GameObject) Network.Instantiate(InvisibleBox, transform.position,Quaternion.identity, 0);
		isTrapped = true;
		yield return new WaitForSeconds(3);
		isTrapped = false;
		Network.Destroy (box.networkView.viewID);
	}

	void OnGUI () {
		GUI.depth = 0;
		// Pads seconds to two digits: 2 minutes and 7 seconds shows as "2: 07".
		if(seconds < 10){
			GUI.Box (new Rect(Screen.width/2, 2, 60f, 20f), minutes+ ": 0" + seconds);
		}
		else{
			GUI.Box (new Rect(Screen.width/2, 2, 60f, 20f), minutes+ ": " + seconds);
		}
		if (!SwitchScript.strategyMode & health > 0) {
			GUI.Box (new Rect (10,25f, Screen.width * 0.4f - 10f, 20f), string.Empty);
			GUI.Box (barRect, healthBarImage);
			GUI.Box (barRect, health + "/" + MAX_HEALTH);
			if (AI.displayHealth && AI.curHealth != 0) {
				GUI.Box (AIRect, healthBarImage);
				GUI.Box (AIRect, "Enemy: " + AI.curHealth + "/" + AI.fullHealth);
				GUI.Box (new Rect (Screen.width * 0.55f + 10f, 25f, Screen.width * 0.4f - 10f, 20f), string.Empty);
			}
		}
		// Shows the server's or the client's balance depending on the current network role.
		GUI.Box(moneyRect, "$" + (Network.isServer? serverMoney:clientMoney));
	}

	/// <summary>
	/// When neither server nor client is active, the balance does not change.
	/// </summary>
	public static void UpdateMoney(int changeAmount){
		if (Network.isServer) {
						serverMoney += changeAmount;
				} else if (Network.isClient) {
						clientMoney += changeAmount;
				} 
	}

	/// <summary>
	/// Counts one chest or barrel for the current role and recomputes the bonus: 2 barrels and 1
	/// chest give 2*5 + 1*10 = 20.
	/// </summary>
	public static void UpdateBonusKillGold(bool ChestNotBarrel) {
		if (ChestNotBarrel) {
			if (Network.isServer) {
				serverPlacedChests++;
				bonusKillGold = serverPlacedBarrels * 5 + serverPlacedChests * 10;
			} else if (Network.isClient) {
				clientPlacedChests++;
				bonusKillGold = clientPlacedBarrels * 5 + clientPlacedChests * 10;
			} 
		} else {
			if (Network.isServer) {
				serverPlacedBarrels++;
				bonusKillGold = serverPlacedBarrels * 5 + serverPlacedChests * 10;
			} else if (Network.isClient) {
				clientPlacedBarrels++;
				bonusKillGold = clientPlacedBarrels * 5 + clientPlacedChests * 10;
			} 
		}
	}
	public static int getPlayerMoney() {
		if (Network.isServer) {
			return serverMoney;
				} else if (Network.isClient) {
			return clientMoney;
				}
		// Returned when the game is not networked.
		return 0;
	}


}
