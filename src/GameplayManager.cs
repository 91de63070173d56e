/*
 * Keeps a count of destroyed enemies, raised by one per EnemeyDestroyed call.
 */
using UnityEngine;

public class GameplayManager : MonoBehaviour {
	public int enemiesDestroyed;

	public void EnemeyDestroyed () {
		enemiesDestroyed++;
	}
}
