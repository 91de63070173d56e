/*
 * Each Awake makes that instance global, so scripts can play its explosion source.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	public static SoundManager Instance;
	public AudioSource explosion;

	void Awake () {
		Instance = this;
	}

	public void PlayExplosionSound () {
		explosion.Play ();
	}
}
