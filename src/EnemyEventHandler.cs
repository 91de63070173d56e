/*
 * Tracks an enemy vehicle's health, mirrors it to the engine and a floating bar, respawns it on
 * crash triggers, and at zero health tells the manager once and enables CarBlast.
 */
using UnityEngine;
using System.Collections;

public class EnemyEventHandler : MonoBehaviour {

	public GameplayManager manager;
	private bool isDestroyed = false;
	public GameObject mapTarget;

	[Range(0f, 1f)]
	public float health = 1f;//this is for enemy health

	public Motor engine;

	public GameObject healthGameobject;
	public GameObject healthBar;

	void Start () {
		health = 1f;
		healthGameobject.SetActive (true);

		engine = GetComponent<VehicleParent> ().engine;
	}
	void OnTriggerEnter(Collider col)
	{
		// Ground contact only resets rotation; a crash trigger respawns the vehicle unless it is
		// already destroyed.
		if (col.gameObject.tag.Equals ("Ground"))
			transform.rotation = UserPrefs.respawnRotation;
		else if (col.gameObject.tag.Equals ("Crash") && !isDestroyed) {
			Respawn();
		}
	}
	void ApplyBrakes(){
		GetComponent<VehicleParent>().SetEbrake(1);
		GetComponent<Rigidbody> ().drag = 1.5f;
		
	}
	public void Respawn(){
		ApplyBrakes ();

		StartCoroutine (Respawning());
	}
	/// <summary>
	/// Waits 0.3 s under braking before teleporting, then 0.5 s more before releasing the brake and
	/// clearing the drag set by ApplyBrakes.
	/// </summary>
	IEnumerator Respawning(){
		yield return new WaitForSeconds (0.3f);
		transform.position = UserPrefs.respawnPosition;
		transform.rotation = UserPrefs.respawnRotation;

		yield return new WaitForSeconds(0.5f);
		GetComponent<VehicleParent>().SetEbrake(0);
		GetComponent<Rigidbody> ().drag = 0;

	}

	public void SetManagerAndMapTarget(GameplayManager _manager, GameObject _mapTarget){
		manager = _manager;
		mapTarget = _mapTarget;
	}
	void Update(){
		if (engine == null) {
			engine = GetComponent<VehicleParent>().engine;
		}
		//this is for enemy health
		health = Mathf.Clamp01 (health);
		// isDestroyed makes the zero-health branch run once; e.g. health -0.2 is clamped to 0 and
		// triggers ThisDestroyed a single time.
		if (health > 0 && !isDestroyed) {
			engine.health=health;
			healthGameobject.transform.LookAt (Camera.main.transform);
			healthBar.transform.localScale = new Vector3 (health, healthBar.transform.localScale.y, healthBar.transform.localScale.z);
		} else if (!isDestroyed) {
			isDestroyed = true;
			ThisDestroyed();
		}
	}
	public void ThisDestroyed(){
		manager.EnemeyDestroyed ();
		healthGameobject.SetActive (false);
		mapTarget.SetActive (false);

		GetComponent<CarBlast>().enabled = true;
	}
}
