/*
 * Keeps one building instance at this spawn point. Whenever activeBuilding is gone, Update starts
 * SpawnNewBuilding, which waits spawnDelay seconds and then instantiates the prefab here unless a
 * collision is still blocking the spot.
 */
using UnityEngine;
using System.Collections;

public class RespawnVirtualBuilding : MonoBehaviour {
	public bool SpawnPointActive = true;
	public GameObject VRBuildingObject;
	public GameObject VRbuildingPrefab;
	public float spawnDelay = 30.00f;
	public GameObject activeBuilding;
	public bool spawningBuilding = false;
	public bool buildingExists = false;
	
	public bool ShipIsBlockingBuilding = false;
	
	void Start () {	}
	
	void Update () {
	if(SpawnPointActive){
		if(activeBuilding == null && buildingExists == false){
			buildingExists = true;
		spawningBuilding = true;
		StartCoroutine(SpawnNewBuilding());
		}
		else if(activeBuilding == null && buildingExists == true && spawningBuilding == false){
			buildingExists = false;
			
		}
		
	
	}
	
	else{
		// Removes only this component, not the spawn point object.
		Destroy(this);
	}
}

	IEnumerator SpawnNewBuilding(){
		if(VRbuildingPrefab == null){
		Debug.LogWarning("helicopter prefab is null!!!!!!!!!!!!!!");
	}
		
		yield return new WaitForSeconds(spawnDelay);
		if(ShipIsBlockingBuilding == false){
		activeBuilding = Instantiate(VRbuildingPrefab, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z), Quaternion.identity) as GameObject;
		buildingExists = true;
		spawningBuilding = false;
		}
		else{
		spawningBuilding = false;
		}
	}
	
	
	void OnCollisionEnter(Collision other) {
		ShipIsBlockingBuilding = true;
	}
	void OnCollisionStay(Collision other) {
		ShipIsBlockingBuilding = true;
	}
	/// <summary>
	/// Any exit clears the flag, and OnCollisionStay sets it again while another collider still
	/// touches.
	/// </summary>
	void OnCollisionExit(Collision other) {
		ShipIsBlockingBuilding = false;
	
	}
	
}
