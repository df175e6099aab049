using UnityEngine;

public class RapidFireProjectile : MonoBehaviour {
	public float flightSpeed;
	public float verticalSpeed;
	public GameObject ExplosionPrefab; 
	public int damageCausedToBuildings = 1;
	// Use this for initialization
	void Start () {
		GameController.instance.soundControl.PlayUFOLandingSound();
	}
	
	// Update is called once per frame
	void Update () {
		// Speeds are in units per second, so the flight is the same at any frame rate.
		transform.Translate(new Vector3(0,verticalSpeed,flightSpeed)*Time.deltaTime,Space.Self);
	}
	
	void OnCollisionEnter(Collision other){
		Debug.Log("object collided with  projectile , object name = " + other.gameObject.name);
		// Only these object names take damage; the receiver is optional, so a target without
		// ApplyDamage raises no error.
		if(other.gameObject.name == "Building" || other.gameObject.name == "helicopter"  || other.gameObject.name == "Virtualbuilding" || other.gameObject.name == "trainingAttackCapsule" ){
			Debug.Log(" projectile collided with object");
			other.gameObject.SendMessage("ApplyDamage",damageCausedToBuildings,SendMessageOptions.DontRequireReceiver);
			Instantiate(ExplosionPrefab,transform.position,Quaternion.identity);
			Destroy(gameObject);
			return;
		}
		// Anything else the projectile hits stops it with an explosion too.
		Instantiate(ExplosionPrefab,transform.position,Quaternion.identity);
		Destroy(gameObject);
	}
}
