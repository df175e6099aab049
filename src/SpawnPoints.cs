using UnityEngine;
using System.Collections;

/// <summary>
/// Keeps one helicopter alive at this point, respawning it spawnDelay seconds after it is gone.
/// </summary>
public class SpawnPoints : MonoBehaviour {
	public bool SpawnPointActive = true;
	public GameObject helicopterPrefab;
	public float spawnDelay = 30;
	public GameObject activeHelicopter;
	public bool spawningHelicopter;
	public bool helicopterExists;
	
	public bool gameIsOver;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(SpawnPointActive){ // if the game is still being played
			// helicopterExists stays false during the spawn delay, so this branch can start
			// another coroutine each frame until the first spawn completes.
			if(activeHelicopter == null && !helicopterExists){
				StartCoroutine(SpawnNewHelicopter());
			}
			else if(activeHelicopter == null && helicopterExists){
				helicopterExists = false;
			}
		}
		else
			Destroy(this);
	}
	
	IEnumerator SpawnNewHelicopter(){
		if(!gameIsOver){
			if(helicopterPrefab == null){
				Debug.LogWarning("helicopter prefab is null!!!!!!!!!!!!!!");
			}
			
			yield return new WaitForSeconds(spawnDelay);
			// Checked again after the wait, so a coroutine that resumes after another has spawned
			// creates nothing.
			if(!helicopterExists){
				helicopterExists = true;
				activeHelicopter = Instantiate(helicopterPrefab,new Vector3(gameObject.transform.position.x,gameObject.transform.position.y,gameObject.transform.position.z), Quaternion.identity) as GameObject;
				// Named "helicopter" so projectile collisions recognise it as a target.
				activeHelicopter.gameObject.name = "helicopter";
				helicopterExists = true;
			}
		}
	}
	
	public void Removehelicopters(){
		if(activeHelicopter != null){
			Destroy(activeHelicopter);
		}
	}
	/// <summary>
	/// Setting gameIsOver stops later spawns, but coroutines already past that check still spawn
	/// after their delay.
	/// </summary>
	public void RemovehelicoptersGameIsOver(){
		if(activeHelicopter != null){
			Destroy(activeHelicopter);
		}
		gameIsOver = true;
	}
}
