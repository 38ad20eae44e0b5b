/*
 * Lets the player, in strategy mode with the shovel selected, drag out a rectangle of dirt blocks
 * with the left mouse button and dig them on release. While the button is held, Update calls
 * GetSelectedGameObject each frame, which raycasts from the mouse to fix the corner blocks and
 * uses FindAt to collect the dirt blocks between them, and tints that selection blue. On release
 * each selected block's position is mapped to a cell of the shared Grid.grid, that cell is set to
 * false, and the block is destroyed over the network.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class Dig : MonoBehaviour {

	/// <summary>
	/// Blocks chosen in the current drag; rebuilt every frame while the button is held and dug on
	/// release.
	/// </summary>
	private List<GameObject> clickedGameObjects = new List<GameObject>();
	/// <summary>
	/// Blocks tinted blue last frame, kept so their colour can be reset to white before the
	/// selection is rebuilt.
	/// </summary>
	private List<GameObject> blueObjects = new List<GameObject>();
	public Camera mainCamera;
	private int serverX;
	private int serverZ;
	private int clientX;
	private int clientZ;
	/// <summary>
	/// Corner block of the drag, set only on the frame the button goes down over a dirt block; null
	/// until then.
	/// </summary>
	private GameObject first;
	private Vector3 lastSelected = Vector3.zero;
	private Vector3 firstSelected = Vector3.zero;
	// Use this for initialization
	void Start () {
	
	 
		
	}
	
	// Update is called once per frame
	void Update () {
 		
		if(SwitchScript.strategyMode && GUIUtility.hotControl == 0 && HUD.shovelSelected){
			if (Input.GetMouseButton(0)) {
				foreach (var obj in blueObjects) {
					if(obj) {
						obj.renderer.material.color = Color.white;
					}
				}

				blueObjects.Clear();
				clickedGameObjects = GetSelectedGameObject();	
				foreach(var obj in clickedGameObjects) {
					blueObjects.Add(obj);
					if(obj) {
						obj.renderer.material.color = Color.blue;
					}
				}
				
			}
			else if (clickedGameObjects.Count > 0){
				
				// Releasing the button digs every selected block. The list may hold nulls, and the
				// same block more than once, so each block is taken once and null-checked.
				foreach(var obj in clickedGameObjects.Distinct()){
					if (obj != null)
					{
						if(obj.name == "Dirt(Clone)" || obj.name == "Dirt2(Clone)")
						{	
							if(Network.isServer)
							{
        		                        		// Example: a block at x = -84, z = 10.5 gives
        		                        		// serverX = (int)1.08 = 1 and serverZ = 5; cells
        		                        		// outside 0 to GRIDSIZE-1 are skipped.
        		                        		serverX = (int)((obj.transform.position.x/2)+43.08f);
      			                               		serverZ = (int)((obj.transform.position.z-0.5f)/2);
								if (serverX >= 0 && serverX < Grid.GRIDSIZE && serverZ >= 0 && serverZ < Grid.GRIDSIZE)
	                                	       		{
        		                                		Grid.grid[serverX,serverZ] = false;
             			                        	}
			                        	}
				                        if(Network.isClient)
                				        {
      			                                		// Mathf.Abs keeps the x offset non-negative, so x =
      			                                		// 48 gives |24 - 24.25| = 0.25, truncated to cell 0.
      			                                		clientX = (int)Mathf.Abs((obj.transform.position.x/2)-24.25f);
             				                        	clientZ = (int)((obj.transform.position.z-0.5f)/2);
							       if(clientX >= 0 && clientX < Grid.GRIDSIZE && clientZ >= 0 && clientZ < Grid.GRIDSIZE)
                                	       		{
             				                        	Grid.grid[clientX,clientZ] = false;
                                				}
			                        	}
        			                	audio.Play();
							Network.Destroy(obj.networkView.viewID);
							

						}
					}
				}
				clickedGameObjects.Clear();
				blueObjects.Clear();
			}
		}


	}
	List<GameObject> GetSelectedGameObject() {
		List<GameObject> objects = new List<GameObject>();
 		Ray ray = mainCamera.ScreenPointToRay(Input.mousePosition);
 		RaycastHit hit;

		if (Input.GetMouseButtonDown(0)) {
			if (Physics.Raycast(ray, out hit, Mathf.Infinity)) {
				Debug.Log(hit.collider.gameObject.name);
				if(hit.collider.gameObject.name == "Dirt(Clone)" || hit.collider.gameObject.name == "Dirt2(Clone)"){
					first = hit.collider.gameObject;
					firstSelected = hit.collider.gameObject.transform.position;
				}
			}		
		}
		// first is added even when no dirt block has been clicked yet, so the list can start with
		// null.
		if(!objects.Contains(first)) objects.Add(first);
		if (Input.GetMouseButton(0)) {
			if (Physics.Raycast(ray, out hit, Mathf.Infinity)) {
				if(hit.collider.gameObject.name == "Dirt(Clone)" || hit.collider.gameObject.name == "Dirt2(Clone)") lastSelected = hit.collider.gameObject.transform.position;
			}
			// Both branches run when the x values are equal, and both inner loops when the z
			// values are equal, so a one-block drag lists that block several times.
			if ((firstSelected.x - lastSelected.x) <= 0) {
				// Corners are truncated to whole units and stepped one unit apart, all at the
				// first block's height.
				for (int i = (int)firstSelected.x; i <= (int)lastSelected.x; i++) {
					if ((firstSelected.z - lastSelected.z) <= 0) {
						for (int j = (int)firstSelected.z; j <= (int)lastSelected.z; j++) {
							objects.Add(FindAt(new Vector3(i, firstSelected.y, j)));
						}
					}
					if ((firstSelected.z - lastSelected.z) >= 0) {
						for (int j = (int)lastSelected.z; j <= (int)firstSelected.z; j++) {
							objects.Add(FindAt(new Vector3(i, firstSelected.y, j)));
						}
					}
				}
			}
			
			if ((firstSelected.x - lastSelected.x) >= 0) {
				for (int i = (int)lastSelected.x; i <= (int)firstSelected.x; i++) {
					if ((firstSelected.z - lastSelected.z) >= 0) {
						for (int j = (int)lastSelected.z; j <= (int)firstSelected.z; j++) {
							objects.Add(FindAt(new Vector3(i, firstSelected.y, j)));
						}
					}
					if ((firstSelected.z - lastSelected.z) <= 0) {
						for (int j = (int)firstSelected.z; j <= (int)lastSelected.z; j++) {
							objects.Add(FindAt(new Vector3(i, firstSelected.y, j)));
						}
					}
					
				}
			}
		}
		return objects;
	}
	GameObject FindAt(Vector3 pos){
		
		// Returns the dirt block whose centre lies nearest pos among colliders within 0.1 units of
		// it, or null when there is none.
		Collider[] objects = Physics.OverlapSphere(pos, 0.1f);
		float distance = Mathf.Infinity;
		GameObject closest = null;	
		
		for (int i = 0; i < objects.Length; i++) {
			var curDistance = Vector3.Distance(pos, objects[i].transform.position);
			if (curDistance < distance && (objects[i].gameObject.name == "Dirt(Clone)" || objects[i].gameObject.name == "Dirt2(Clone)")) {
				distance = curDistance;
				closest = objects[i].gameObject;
			}
		}
		return closest;
	}
}
