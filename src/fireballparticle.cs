/*
 * Destroys its game object once its particle system is no longer alive.
 */
using UnityEngine;

public class fireballparticle : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
	if(!gameObject.particleSystem.IsAlive()){
		Destroy(gameObject);
		}
	}
}
