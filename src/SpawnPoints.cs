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
			// spawningHelicopter holds off another spawn while one waits out its delay.
			if(activeHelicopter == null && !helicopterExists && !spawningHelicopter){
				spawningHelicopter = true;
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
			// Checked again after the wait, so nothing spawns once the game is over.
			if(!helicopterExists && !gameIsOver){
				helicopterExists = true;
				activeHelicopter = Instantiate(helicopterPrefab,new Vector3(gameObject.transform.position.x,gameObject.transform.position.y,gameObject.transform.position.z), Quaternion.identity) as GameObject;
				// Named "helicopter" so projectile collisions recognise it as a target.
				activeHelicopter.gameObject.name = "helicopter";
				helicopterExists = true;
			}
		}
		spawningHelicopter = false;
	}
	
	public void Removehelicopters(){
		if(activeHelicopter != null){
			Destroy(activeHelicopter);
		}
	}
	/// <summary>
	/// Setting gameIsOver stops later spawns, the one waiting out its delay included.
	/// </summary>
	public void RemovehelicoptersGameIsOver(){
		if(activeHelicopter != null){
			Destroy(activeHelicopter);
		}
		gameIsOver = true;
	}
}
