/*
 * Holds a pair of integer cell coordinates for its object.
 */
using UnityEngine;

public class GridPosition : MonoBehaviour {

public int x;
public int z;
}
