/*
 * Keeps enemyGameObjects filled with training enemies by refilling empty slots on a repeating
 * timer that InitRespawnIntervals starts.
 */
using UnityEngine;
using System.Collections;

public class VREnemySpawners : MonoBehaviour {
	
	public GameObject VREnemyPrefab;
    public GameObject[] enemyGameObjects = new GameObject[6];
    public float respawnIntervals;
	
	
	void Start () {
	}
	void Update () {
	
	}
	
	public void InitRespawnIntervals(){
	
	StartCoroutine(beginRespawnCycle());
	
	}
	
	/// <summary>
	/// Refills the empty slots every respawnIntervals seconds once InitRespawnIntervals is called.
	/// </summary>
	IEnumerator beginRespawnCycle(){
		yield return new WaitForSeconds(respawnIntervals);
		instantiateEnemyGameObjects();
		// The coroutine restarts itself, so each InitRespawnIntervals call adds another endless
		// cycle.
		StartCoroutine(beginRespawnCycle());
	}
	
	public void instantiateEnemyGameObjects(){
		for (int i=0; i<enemyGameObjects.Length; i++) {
		    // Destroyed enemies compare equal to null, so their slots refill at a random x and z
		    // from -50 to 50.
		    if(enemyGameObjects[i] == null){
		   enemyGameObjects[i] = Instantiate(VREnemyPrefab, new Vector3(Random.Range(-50f, 50f), 3, Random.Range(-50f, 50f)) ,Quaternion.identity) as GameObject;
		  enemyGameObjects[i].name = "trainingAttackCapsule";
		 	}
		}
	}
}
