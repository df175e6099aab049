/*
 * Subtracts each ApplyDamage amount from health and, at zero or below, destroys CapsuleObject,
 * which need not be this object.
 */
using UnityEngine;

public class TrainingAttackCapsule : MonoBehaviour {
	
	public GameObject CapsuleObject;
	public int health = 3;
	
	void Start () {
	
	
	}
	
	void Update () {
	
		
	}
	
	
	void ApplyDamage(int damageCount){
		Debug.Log("Capsule hit for " + damageCount + " damage !!!!");
		health = health - damageCount;
		if(health <= 0){
			DestroyCapsuleObject();
		}
	}
	
	void DestroyCapsuleObject(){
		Destroy(CapsuleObject);
	
	}
}
