/*
 * Holds a per-object Cost value that other scripts read.
 */
using UnityEngine;

public class CostScript : MonoBehaviour {
	public int Cost;
}
