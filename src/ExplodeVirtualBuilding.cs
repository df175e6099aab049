using UnityEngine;
using System.Collections;

/// <summary>
/// Breaks a building into physics pieces and bonus balls once its health drops to zero or below.
/// </summary>
public class ExplodeVirtualBuilding : MonoBehaviour {
	
	public int buildingHealth =3;
    public GameObject[] ObjectsParts = new GameObject[0];
	[HideInInspector] public GameObject spherePrefab;
	[HideInInspector] public bool buildingExploded = false;
	[HideInInspector] public GameObject ExplosionParticle;
	//----------------------------
	[HideInInspector] public bool ballsInstantiated = false;
	
	[HideInInspector] public float DragChangeDelay;
	[HideInInspector] public   PhysicMaterial MetallicMat;
	//building parameters
	[HideInInspector] public float gMass;
	[HideInInspector] public float gAngularDrag;
	[HideInInspector] public  float gDrag;
	[HideInInspector] public float gMaxAngularVelocity;
	//---
	public Material[] VRBuildingmaterialReferences = new Material[8];
	[HideInInspector] public float PostExplosionDrag;
	[HideInInspector] public float PostExplosionAngularDrag;
	[HideInInspector] public float angle;
	[HideInInspector] public float rotationSpeed;
	
	
	void Start () {
		rotationSpeed = Random.Range(1, 1000);
		angle = Random.Range(1f, 20f);
		
		gameObject.name = "Virtualbuilding";
		//give the building a random color from the material reference.
		StartCoroutine(AssignBuildingColor());
	
	}
	
	
	void Update(){
		
		
		
	}
	
	/// <summary>
	/// Only the first call spawns the explosion particle, but every call still runs the part loop
	/// and starts another Tweakvelocity.
	/// </summary>
	void Explode(Vector3 CollisionPosition){
		//only los=ak the first time you are exploded
		if(!buildingExploded){ //Instantiate exlosion particle 
            Instantiate(ExplosionParticle, CollisionPosition, Quaternion.identity);
            buildingExploded = true;
			
		}
		//iterate through all of the pre-attached arrays and give them gravity and rigidbodyies and separate them from the original building gameobject
		for (int i = 0; i < ObjectsParts.Length ; i++){
			
			// A null parent marks a part that was already detached, so a repeat explosion adds no
			// second collider or rigidbody to it.
			if(ObjectsParts[i].transform.parent != null){
			ObjectsParts[i].transform.parent = null;
			
			ObjectsParts[i].gameObject.AddComponent<BoxCollider>();
			ObjectsParts[i].gameObject.collider.isTrigger = false;
			
			ObjectsParts[i].gameObject.AddComponent<Rigidbody>();
			ObjectsParts[i].gameObject.rigidbody.useGravity = true;
			
			ObjectsParts[i].gameObject.rigidbody.SetMaxAngularVelocity(gMaxAngularVelocity);
			ObjectsParts[i].gameObject.rigidbody.mass =  gMass;
			ObjectsParts[i].gameObject.rigidbody.drag = gDrag;
			ObjectsParts[i].gameObject.rigidbody.angularDrag = gAngularDrag;
			ObjectsParts[i].gameObject.collider.material = MetallicMat;
			
			// VelocityChange ignores mass, and each axis is 0 to 1, so pieces always fly off in
			// the positive x, y and z directions.
			ObjectsParts[i].gameObject.rigidbody.AddForce(new Vector3(Random.Range(0f, 1f), Random.Range(0f, 1f),  Random.Range(0f, 1f)) , ForceMode.VelocityChange);
			}}
		
			//call a coroutine to tweak the velocities a little bit after the explosion
			StartCoroutine("Tweakvelocity");
		}

	
	
	void OnCollisionEnter(Collision other){
	}
	
	/// <summary>
	/// This provides the explosion with a little bit more inconsistency in the physics.
	/// </summary>
	IEnumerator Tweakvelocity(){
		yield return new WaitForSeconds(DragChangeDelay);
		
		for (int i = 0; i < ObjectsParts.Length ; i++){
			
			
		// Parts that were never detached have no rigidbody and are skipped.
		if(ObjectsParts[i].rigidbody != null){
				
			ObjectsParts[i].gameObject.rigidbody.drag = PostExplosionDrag;
			ObjectsParts[i].gameObject.rigidbody.angularDrag = PostExplosionAngularDrag;
				
			yield return new WaitForSeconds(DragChangeDelay);
				
			ObjectsParts[i].gameObject.rigidbody.drag = 0f;
			ObjectsParts[i].gameObject.rigidbody.angularDrag = 0f;
			}
				
		}
		
	}
	/// <summary>
	/// Every hit at zero health or below explodes again, but balls spawn only once because of
	/// ballsInstantiated.
	/// </summary>
	void ApplyDamage(int damageCount){
		buildingHealth = buildingHealth - damageCount;
		if(buildingHealth <= 0){
		
		Explode(this.transform.position);
		StartCoroutine(DelayDestroyObject());
		}
	}
	
	IEnumerator DelayDestroyObject(){
		//Instantiate some balls when the building explodes
		if(!ballsInstantiated){
			InstantiateBallPrefabs();
			ballsInstantiated = true;
		}
		
		// After 7 seconds every part is destroyed, then the building object itself, so that its
		// spawn point can build a new one.
		yield return new WaitForSeconds(7f);
		
		for (int i = ObjectsParts.Length - 1; i >= 0 ; i--){
        Destroy(ObjectsParts[i]);
		}
		Destroy(gameObject);
	
	}
	
	
	/// <summary>
	/// The short wait lets GameController.instance be set up before it is read.
	/// </summary>
	IEnumerator AssignBuildingColor(){
		yield return new WaitForSeconds(0.05f);
		//make the entire building material consistent across all of the pieces
        int randomMatNumber = Random.Range(0, 4);
        gameObject.renderer.material = GameController.instance.VirtualBuildingMaterials[randomMatNumber];
		for (int i = 0; i < ObjectsParts.Length ; i++){
			
			// Every part shares the building's material instance, so all pieces show one colour.
			ObjectsParts[i].renderer.material = this.gameObject.renderer.material;
		}
		
	}
	public void InstantiateBallPrefabs(){
		// The loop runs amountOfBalls + 1 times, so 2 to 7 balls spawn, all at height 1 within one
		// unit on x and z.
		int amountOfBalls = Random.Range(1, 7);
        for (int i = 0; i <= amountOfBalls; i++)
        {
            float randomX = Random.Range(-1f, 1f);
            float randomY = Random.Range(-1f, 1f);
            Instantiate(spherePrefab, new Vector3(gameObject.transform.position.x + randomX, 1, gameObject.transform.position.z + randomY), Quaternion.identity);
        }
	}
}
