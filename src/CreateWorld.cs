using UnityEngine;

/// <summary>
/// Per-frame driver for the local player: spawns it once per network role, runs its animations and
/// respawn, and builds the floor on the first frame.
/// </summary>
public class CreateWorld : MonoBehaviour {

    bool dirtLoaded;
    public Transform prefab;
    public Transform prefab1;
    public GameObject playerEverything;  // The playerEverything Network container
    public Transform ClientPlayerSpawnLocation; // Link to Client Player's Spawn
    public Transform ServerPlayerSpawnLocation; // Link to Server Player's Spawn    
    public Transform spawnPoint; // Spawn for either Client or Server
    public Transform firstPersonCamera; // Link to the FPC
    public Transform DesignModeCamera; // Link to the DMC
    private bool hasRun;

    public static bool attacking;

    /// <summary>
    /// X offset of the mirrored floor and of the server's design camera, so both land on the same
    /// copy.
    /// </summary>
    public static float ServerDesCamPos = -86.66f;
    
    public bool ignorePlayerControllerColliders;
    public bool setPlayerChild;

    void OnStart () {     
        
    }

    private GameObject obj;
    void Update () {
        // obj stays null until the server or client branch below has spawned the player.
        if (obj != null) {
            obj.transform.position = firstPersonCamera.position;
            // The downward unit step uses the model's own axes, which at this point still hold
            // last frame's rotation.
            obj.transform.Translate(new Vector3(0, -1, 0));
            obj.transform.rotation = firstPersonCamera.rotation;
            if (Input.GetMouseButtonDown(0) && !SwitchScript.strategyMode) {
                // play sword sound
                MainCharacter.swordSlash.Play();
                attacking = true;
                obj.animation.Play("attack");
            }
            // attacking stays true only while the attack clip is still playing.
            if (!obj.animation.IsPlaying("attack")) { attacking = false; }
            if (Input.GetKey(KeyCode.W) && !SwitchScript.strategyMode) {
                // Running never interrupts an attack in progress.
                if (!obj.animation.IsPlaying("attack")) {
                    obj.animation.Play("run");
                }
            }
            else if (!obj.animation.isPlaying) {
                obj.animation.Play("idle");
            }
            // if you're dead, respawn
            if (MainCharacter.GetHealth() <= 0) {

                //Death Counter 
                HUD.deathCount++;
                HUD.deathTimeMultiplier = HUD.deathTimeMultiplier + 1;
                // Stamps the death time since level load and blocks resurrection until canRez is
                // set again elsewhere.
                HUD.deathTime = Time.timeSinceLevelLoad;
                HUD.canRez = false;
                
                // The die clip keeps playing on the model after it is moved back to its spawn
                // point.
                obj.animation.Play("die");

                //Refill Health on Death
                MainCharacter.refillHealth(); 
                RespawnPlayer();
                // go back to Immersion Mode
                SwitchScript.swap=true;
            }
        }
        
        
        // Pins only x and z to the box, leaving vertical movement free.
        if (MainCharacter.isTrapped) {
            // get the invisible box object
            GameObject box = GameObject.Find("InvisibleBox(Clone)");
            if (box != null) {
                //lock the player/camera's x and z to the box
                obj.transform.position = new Vector3(box.transform.position.x, obj.transform.position.y, box.transform.position.z);
                firstPersonCamera.transform.position = new Vector3(box.transform.position.x, firstPersonCamera.transform.position.y, box.transform.position.z);
            }
        }
////////////////////////////////////////Server REALM//////////////////////////////////////////////////
        if (Network.isServer && !hasRun) {
            obj = Network.Instantiate(playerEverything, ServerPlayerSpawnLocation.transform.position, Quaternion.identity, 0) as GameObject;
            obj.tag = "Server";
            
            //Spawn First Person Camera
            firstPersonCamera.transform.position = ServerPlayerSpawnLocation.transform.position;
            //Spawn Design Mode Camera
            DesignModeCamera.transform.position = new Vector3(DesignModeCamera.transform.position.x + ServerDesCamPos, DesignModeCamera.transform.position.y, DesignModeCamera.transform.position.z);
            
            // hasRun makes spawning happen once; whichever role is detected first wins.
            hasRun = true;
            
            // RespawnPlayer relies on spawnPoint being set here.
            spawnPoint = ServerPlayerSpawnLocation;
        }
//////////////////////////////////////////Client REALM////////////////////////////////////////////////

        if (Network.isClient && !hasRun) {
            obj = Network.Instantiate(playerEverything, ClientPlayerSpawnLocation.transform.position, Quaternion.identity, 0) as GameObject;
            obj.tag = "Client";
            
            //Spawn First Person Camera
            firstPersonCamera.transform.position = ClientPlayerSpawnLocation.transform.position;
            
            hasRun = true;
            
            spawnPoint = ClientPlayerSpawnLocation;
            
        }
        
/////////////////////////////////////////////////////////////////////////////////////////////////////
        
        if(!dirtLoaded) {
            bool isEven = true; /// this bool is for making the design mode world more bumpy
            
            // instantiate the floor blocks, leaving gaps at the spawn areas (0,11-13) and (24,11-13)
            // Only the server instantiates them: Network.Instantiate builds each block on the
            // client too, so blocks from both sides would stand twice in every cell. Both sides
            // mark the grid.
            
            for (int y = 0; y < 2; y = y+2) {
                for (int x = 0; x < Grid.GRIDSIZE; x++) {
                    for (int z = 0; z < Grid.GRIDSIZE; z++) {
                        // Skips six cells, z 11 to 13 on the x = 0 and x = 24 edges.
                        if (x!=0||z!=12) {
                            if (x!=0||z!=11) {
                                if (x!=0||z!=13) {
                                    if (x!=24||z!=12) {
                                        if (x!=24||z!=11) {
                                            if (x!=24||z!=13) {
                                                // Border cells always use prefab; inside, the choice
                                                // flips after every placed block.
                                                if (isEven || x==0 || z==0 || x==24 || z==24) {
                                                    // Blocks sit 2 units apart: x = 24 gives 24 + 24 +
                                                    // 0.5 = 48.5.
                                                    if(Network.isServer) Network.Instantiate(prefab, new Vector3(x + x*1+0.5f, y, z + z*1+0.5f), Quaternion.identity, 0);
                                                    // Mirror copy: x = 0 gives 0.5 - 86.66 = -86.16.
                                                    if(Network.isServer) Network.Instantiate(prefab, new Vector3(x + x*1+0.5f + ServerDesCamPos, y, z + z*1+0.5f), Quaternion.identity, 0);
                                                    //"flag" this area as a spot a mine should not be placed
                                                    if(Network.isServer)
                                                        Grid.grid[x,z] = true;
                                                    else
                                                        Grid.grid[x,z] = true;
                                                    isEven = !isEven;
                                                }
                                                else {
                                                    if(Network.isServer) Network.Instantiate(prefab1, new Vector3(x + x*1+0.5f, y, z + z*1+0.5f), Quaternion.identity, 0);
                                                    if(Network.isServer) Network.Instantiate(prefab1, new Vector3(x + x*1+0.5f + ServerDesCamPos, y, z + z*1+0.5f), Quaternion.identity, 0);
                                                    //"flag" this area as a spot a mine should not be placed
                                                    if(Network.isServer)
                                                        Grid.grid[x,z] = true;
                                                    else
                                                        Grid.grid[x,z] = true;
                                                    isEven = !isEven;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The floor is built only on the first frame.
            dirtLoaded = true;
        }
    }

    private void RespawnPlayer(){
        //respawn at spawnpoint
        obj.transform.position = spawnPoint.transform.position;
        firstPersonCamera.transform.position = spawnPoint.transform.position;
        
    }
}
