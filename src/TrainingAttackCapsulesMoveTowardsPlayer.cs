/*
 * Moves this object straight at the current player ship each frame, at up to movementSpeed per
 * axis per second, and faces it while moving.
 */
using UnityEngine;

public class TrainingAttackCapsulesMoveTowardsPlayer : MonoBehaviour {
	
	public GameObject target;
	public float movementSpeed;
	
	void Start () {
	}
	
	void Update () {
		//A target: move towards the current gamepadship
			if(GameController.instance.currentPlayerShip != null && target == null){
			// The target is taken once and kept until that object is destroyed.
			target = GameController.instance.currentPlayerShip;
		}
		
		if(target != null){
			transform.LookAt(target.transform.position);
			transform.position = new Vector3
			(Mathf.MoveTowards(transform.position.x, target.transform.position.x, movementSpeed * Time.deltaTime), 
 			Mathf.MoveTowards(transform.position.y, target.transform.position.y, movementSpeed * Time.deltaTime), 
 			Mathf.MoveTowards(transform.position.z, target.transform.position.z, movementSpeed * Time.deltaTime));
			}
		
	}
	
}
