/*
 * Holds only an engine health value, which starts at 1.
 */
using UnityEngine;

public class Motor : MonoBehaviour {
	public float health = 1f;
}
