/*
 * Wrecks the vehicle shortly after this component is enabled, scattering listed parts as loose
 * physics bodies under one new container.
 */
using UnityEngine;

public class CarBlast : MonoBehaviour {
	public GameObject Fire;
	public GameObject Smoke;
	public GameObject[] DetachableObjects;
	
	void OnEnable () {
		Invoke ("BlastVehicle", 0.1f);
	}
	
	void BlastVehicle () {

		SoundManager.Instance.PlayExplosionSound();
		Fire.SetActive(true);
		Smoke.SetActive(false);
		
		GameObject PartsCollector = new GameObject();
		if (GetComponent<VehicleDamage>().isEnemy){
			PartsCollector.name = "EnemyParts";
		}else
			PartsCollector.name = "PlayerParts";
		
		MonoBehaviour[] scripts;
		scripts = GetComponentsInChildren<MonoBehaviour> ();
		
		// Stops every script in the hierarchy, this one included, so nothing keeps driving the
		// wreck.
		for (int i = 0; i < scripts.Length; i++)
			scripts [i].enabled = false;
		
		for (int i = 0; i < DetachableObjects.Length; i++) {
			DetachableObjects [i].AddComponent<BoxCollider> ();
			DetachableObjects [i].AddComponent<Rigidbody> ();
			DetachableObjects [i].transform.parent = null;
			DetachableObjects [i].transform.parent = PartsCollector.transform;
		}
		
		for (int i = 0; i < DetachableObjects.Length; i++) {
			// Pushes each part away from the vehicle's position within 10 units; this runs after
			// every part has its Rigidbody.
			DetachableObjects [i].GetComponent<Rigidbody> ().AddExplosionForce (5.0f, transform.position, 10.0f, 1.0f, ForceMode.Impulse);
		}
		gameObject.tag= "Enemy";
		this.transform.parent = PartsCollector.transform;
		// Only the player's wreck is removed, with its container, after five seconds.
		if(!GetComponent<VehicleDamage>().isEnemy){
			Destroy(PartsCollector,5.0f);
		}
	}
}
