/*
 * Holds a shared 25-by-25 grid where true marks a blocked cell, and checks whether open cells
 * still connect the start (0,12) to the destination (24,12) once one more cell is blocked. The
 * search runs over static state that isPathOpen(x, z) resets before each call.
 */
using UnityEngine;
using System.Collections.Generic;

public class Grid : MonoBehaviour {
	public static bool[,] grid = new bool[25,25];
	public static readonly int GRIDSIZE = 25;
	private static readonly int xDestination = 24;
	private static readonly int zDestination = 12;
	private static readonly int xStart = 0;
	private static readonly int zStart = 12;
	private static int runCounter;
	private static bool [,] visited = null;

        // Use this for initialization
        void Start () {




        }

            // Update is called once per frame
        void Update () {


        }

        private static List<Vector2> openList;
        private static Vector2 currentNode;

	/// <summary>
	/// Each pass queues the open, unvisited four-way neighbours of currentNode, marks it visited,
	/// removes it and moves to the last list entry, so a cell can be queued more than once.
	/// </summary>
	private static bool isPathOpen() {
		while (openList.Count > 0) {

			int x = (int) currentNode.x;
			int z = (int) currentNode.y;
			if ((x == xDestination && z == zDestination)) {
				return true;
			}

			if (x >= 1 && !grid[x-1,z] && !visited[x-1,z]) {
				openList.Add(new Vector2(x-1,z));
			}
			if (x < (GRIDSIZE-1) && !grid[x+1,z] && !visited[x+1,z]) {
				openList.Add(new Vector2(x+1,z));
			}
			if (z < (GRIDSIZE-1) && !grid[x,z+1] && !visited[x,z+1]){
				openList.Add(new Vector2(x,z+1));
			}
			if (z >= 1 && !grid[x,z-1] && !visited[x,z-1]){
				openList.Add(new Vector2(x, z-1));
			}

			visited[x,z] = true;

			for (int i = 0; i < openList.Count; i++) {
				if (openList[i].Equals(currentNode)) {
					openList.RemoveAt(i);
					break;
				}
			}
			if (openList.Count > 0) {
				currentNode = openList[openList.Count - 1];
	        	}
	
			// Stops after GRIDSIZE squared passes, reporting no route.
			if (runCounter-- <= 0) {
				Debug.Log("Early Kill!");
				return false;
			}
		}

		return false;
	}

	public static bool isPathOpen(int x, int z) {
		Debug.Log("isPathOpen x=" + x + " y=" + z);
		grid[x,z] = true;
		visited = new bool[GRIDSIZE,GRIDSIZE];
		runCounter = GRIDSIZE * GRIDSIZE;
		openList = new List<Vector2>();
		
		currentNode = new Vector2(xStart, zStart);
		openList.Add (currentNode);
		// A route found with the cell blocked leaves it blocked and returns false; otherwise the
		// cell is cleared and true is returned.
		if (isPathOpen()) {
			grid[x,z] = true;
		    	return false;
		}
		
		grid[x,z] = false;
		return true;
	}
}
