using UnityEngine;

/// <summary>
/// Aliens walk a grid whose node names are a north-south name joined with an east-west name, moving
/// along whichever axis was picked and away from the player; training spheres fade between the
/// eight ball material colours.
/// </summary>
public class collectibleItem : MonoBehaviour {
	/*this script dictates the behavior of the items being abducted ,
	 * - The item will remain on the ground moving in a direction - 
	 * 	based on a predefined speed.
	 * - The speed that they will be moved at will be slowed down 
	 * when first approached and the moved quicker when abducted - 
	 * 
	 * */

	public string NorthSouthNode = string.Empty;
	public string EastWestNode = string.Empty;

	public string NodeNameTomoveTowards = string.Empty;

	public int colorToLerpTo;

	public bool isBeingAbducted;

	public collectibleItem.RunDirection currentrunDirection;
	public collectibleItem.collectibleType itemtype;

	public GameObject NodeObjectToMoveTowards;

	public float walkingSpeed = 1f;

	public float abductionSpeed = 1f;

	public bool moveSouth, moveNorth , moveEast, moveWest;

	public GameObject abductionParticle;

	// Use this for initialization
		void Start () {
		// Range(0,2) yields 0 or 1, an even chance of each axis.
		int x = Random.Range(0, 2);
		// Speed is in units per second, scaled by deltaTime, so movement rate is the same at any
		// frame rate.
		walkingSpeed = Random.Range(.3f,.6f);

		if (x == 0) {
			currentrunDirection = collectibleItem.RunDirection.Xaxis;

		}

		else if (x == 1) {
			currentrunDirection = collectibleItem.RunDirection.Zaxis;
		}

		// this used to be called as being part of the gameController at time of Awake() , 
		// but those events were firing to late to be called with the GameController in Awake();
		if(itemtype ==  collectibleItem.collectibleType.TrainingSphere ){
			// Needs the ball materials, so this has to run in Start rather than earlier; indices 0
			// to 7.
			gameObject.renderer.material = GameController.instance.ballMaterials[Random.Range (0,8)];
		}
	}

	// Update is called once per frame
	void Update () {
		if( itemtype == collectibleItem.collectibleType.Alien ) {
			if ( currentrunDirection == collectibleItem.RunDirection.Xaxis ){
				// Direction is set opposite to the player's side, and reset only on change so the
				// flags stay single.
				if ( GameController.instance.CurrentPlayerPosition.position.x < gameObject.transform.position.x && moveEast == false ){
					ResetMovementDirection();
					moveEast = true;
				}
				else if ( GameController.instance.CurrentPlayerPosition.position.x > gameObject.transform.position.x && moveWest == false ) {
					ResetMovementDirection();
					moveWest = true;
				}
			}
			
			if( currentrunDirection == collectibleItem.RunDirection.Zaxis){
				if( GameController.instance.CurrentPlayerPosition.position.z < gameObject.transform.position.z && moveSouth == false ){
					ResetMovementDirection();
					moveSouth = true;
				}
				else if ( GameController.instance.CurrentPlayerPosition.position.z > gameObject.transform.position.z && moveNorth == false ){
					ResetMovementDirection();
					moveNorth = true;
				}
			}
			
			
			
			// calculate if we've arrived at the node , set a new direction , and set a new node 
			if ( NodeObjectToMoveTowards != null && isBeingAbducted == false ) {
				// Height is dropped so arrival is judged on the ground plane; within 0.25 units
				// counts as reached.
				if ( Vector3.Distance(new Vector3(NodeObjectToMoveTowards.transform.position.x,0, NodeObjectToMoveTowards.transform.position.z), 
				                      new Vector3(gameObject.transform.position.x,0 ,gameObject.transform.position.z)) <= 0.25f) {
					Debug.Log("advancing Direction");
					
					if( moveEast == true ){
						AdvanceEast();
					}
					else if( moveWest == true )
					{
						AdvanceWest();
					}
					else if( moveSouth == true ){
						AdvanceSouth();
					}
					else if( moveNorth == true ){
						AdvanceNorth();
					}
					// once we've set them ,( to avoid repeat navigation loops) randomize our new direction
					
					int newDirection = Random.Range(0,2);
					
					if( newDirection == 0 ){
						currentrunDirection = collectibleItem.RunDirection.Xaxis;
						
					}
					
					else if( newDirection == 1 ){
						currentrunDirection =  collectibleItem.RunDirection.Zaxis; }
				}
				else {
					
					
					
					transform.LookAt( new Vector3( NodeObjectToMoveTowards.transform.position.x,
					                              gameObject.transform.position.y,
					                              NodeObjectToMoveTowards.transform.position.z ) );
					
					// Translate is local, so after LookAt this moves straight at the node.
					transform.Translate( new Vector3( 0,0, walkingSpeed * Time.deltaTime ) ); // sets the rate at which the robots run 
					
				}
			}
			
		}
		else if ( itemtype == collectibleItem.collectibleType.TrainingSphere )
		{
			/*this continuously fades the sphere's color towards a randomly chosen ball material color*/

			if(renderer.material.color == GameController.instance.ballMaterials[colorToLerpTo].color ){
				changeColortoTransitonTo();
			}
			else{
				renderer.material.color = Color.Lerp( renderer.material.color,
				                                 GameController.instance.ballMaterials[colorToLerpTo].color , 5 * Time.deltaTime );
			}
			

		}
	}


	void LateUpdate(){
		if( isBeingAbducted == true ) {
			// For future refence please note that iether setting the gravity to off , or disabling 
			// the character Controller will allow the object to continue to move into the flying saucer ,
			rigidbody.useGravity = false;
			// Scaled by deltaTime, so abductionSpeed is units per second upward.
			transform.Translate(new Vector3(0,abductionSpeed,0) * Time.deltaTime ); // sets the rate at which the item rises
		}
		else{
			// if we stop being abducted , reset the capabliities of rising from the  ground.
			rigidbody.useGravity = true;

		}
		
	}
	
	/*
	 * Right now this can serve as the event mechanism by trapping when the player collides 
	 * with a character , but it can be moved to a more sophisticated area later as well
	 * */
	void OnCollisionEnter( Collision other )
	{
		if( other.gameObject.name == "FlyingSaucerPosition"){
			if ( itemtype ==  collectibleItem.collectibleType.Alien ){
				GameController.instance.increaseAlienCount();
			}
			else if ( itemtype == collectibleItem.collectibleType.Human ){
				GameController.instance.increaseHumanCount();
			}
			GameController.instance.soundControl.PlayabductionCompleteSound(  );
			// For future reference instantiating a GameObject as a local member to the instantiation function
			// was crashing the entire game.
			Instantiate(abductionParticle , new Vector3 ( transform.position.x , transform.position.y , transform.position.z ) , Quaternion.identity);
			Destroy( gameObject ); 
		}

		// Reaching any safe base removes the creature without counting it.
		if( other.gameObject.name == "_EastSafetyBase" || 
		   			other.gameObject.name == "_NorthSafetyBase" ||
		   			other.gameObject.name == "_SouthSafetyBase" ||
		   			other.gameObject.name == "_WestSafetyBase" ) {
			Destroy( gameObject );
		}

	}

	void OnTriggerEnter(Collider other)
	{
		Debug.Log("enter collision detected , other object = " + other.gameObject.name);
		if ( other.gameObject.name == "AbductionCylinder") {
			isBeingAbducted = true;
		}
		else if ( other.gameObject.name == "InactiveAbductionCylinder" ){
			isBeingAbducted = false;
		}


	}
	
	void OnTriggerStay( Collider other)
	{
		Debug.Log("collision staying , other object = "+ other.gameObject.name);
		if ( other.gameObject.name == "AbductionCylinder") {
			isBeingAbducted = true;
		}
		else if ( other.gameObject.name == "InactiveAbductionCylinder" ){
			isBeingAbducted = false;
		}

	}
	void OnTriggerExit( Collider other)
	{
		Debug.Log("collision exited , other object = "+ other.gameObject.name);
		if ( other.gameObject.name == "AbductionCylinder") {
			isBeingAbducted = false;
		}


	}

	public void RecalculatePositionToRunTO( string NorthSouthNodeCoordinate , string EastWestNodeCoordinate ){
		EastWestNode = EastWestNodeCoordinate;
		NorthSouthNode = NorthSouthNodeCoordinate;
		// Example: "A" and "3" give node "A3", looked up by name; null if no such object, which
		// halts walking.
		NodeNameTomoveTowards = NorthSouthNodeCoordinate + EastWestNodeCoordinate; 
		NodeObjectToMoveTowards = GameObject.Find(NodeNameTomoveTowards);

	}

	public void ResetMovementDirection(){
		moveNorth = false;
		moveSouth = false;
		moveEast = false;
		moveWest = false;


	}

	public void AdvanceNorth(){
		Debug.Log("advancing north");
		for ( int i = 0 ; i < GameController.instance.NorthSouthNodeListQuadNames.Length ; i++ ){
			
			if( GameController.instance.NorthSouthNodeListQuadNames[i] == NorthSouthNode ) {
				
				// Past the last node, the creature heads for the safe house for that edge.
				if(( i+1 < GameController.instance.NorthSouthNodeListQuadNames.Length )){
					NorthSouthNode = GameController.instance.NorthSouthNodeListQuadNames[i+1];
					RecalculatePositionToRunTO(NorthSouthNode , EastWestNode );
					break;
				}
				else {
					Debug.Log("Breaking for home north!!!!!!");
					Debug.Log("Breaking for home east!!!!!!");
					NodeObjectToMoveTowards = GameController.instance.NorthSafeHouse;
				}
			}
			else {
				Debug.LogWarning("Couldn't find Named Node :" + EastWestNode );
			}
		}
	}
	
	public void AdvanceSouth(){
		Debug.Log("advancing south");
		// since this is south the node searching two lines uplook at the node directly underneath the current whole node , if found proceed
		for ( int i = 0 ; i < GameController.instance.NorthSouthNodeListQuadNames.Length ; i++ ){
			
			if( GameController.instance.NorthSouthNodeListQuadNames[i] == NorthSouthNode ) {
				
				// No break here, so the loop continues with the new name and can match again
				// further down the list.
				if(( i-1 >= 0 )){
					NorthSouthNode = GameController.instance.NorthSouthNodeListQuadNames[i-1];
					RecalculatePositionToRunTO(NorthSouthNode , EastWestNode );
				}
				else {
					Debug.Log("Breaking for home south!!!!!!");
					NodeObjectToMoveTowards = GameController.instance.SouthSafeHouse;
				}
			}
			else {
				Debug.LogWarning("Couldn't find Named Node :" + EastWestNode );
			}
		}
		
	}
	
	public void AdvanceEast(){
		Debug.Log("advancing east");
		for ( int i = 0 ; i < GameController.instance.EastWestNodeListQuadNames.Length ; i++ ){
			
			if( EastWestNode == GameController.instance.EastWestNodeListQuadNames[i] ) {
				
				if(( i+1 < GameController.instance.EastWestNodeListQuadNames.Length )){
					EastWestNode = GameController.instance.EastWestNodeListQuadNames[i+1];
					RecalculatePositionToRunTO(NorthSouthNode , EastWestNode );
					break;
				}
				else {
					
					Debug.Log("Breaking for home east!!!!!!");
					NodeObjectToMoveTowards = GameController.instance.EastSafeHouse;
				}
			}
			else {
				Debug.LogWarning("Couldn't find Named Node :" + EastWestNode );
			}
		}
	}
	
	
	public void AdvanceWest(){
		Debug.Log("advancing west");
		for ( int i = 0 ; i < GameController.instance.EastWestNodeListQuadNames.Length ; i++ ){
			
			if( GameController.instance.EastWestNodeListQuadNames[i] == EastWestNode ) {
				
				if(( i-1 >= 0 )){
					EastWestNode = GameController.instance.EastWestNodeListQuadNames[i-1];
					RecalculatePositionToRunTO(NorthSouthNode , EastWestNode );
				}
				else {
					
					Debug.Log("Breaking for home west!!!!!!");
					NodeObjectToMoveTowards = GameController.instance.WestSafeHouse;
				}
			}
			else {
				Debug.LogWarning("Couldn't find Named Node :" + EastWestNode );
			}
		}
	}


	void changeColortoTransitonTo()
	{
		// Range(0,8) gives 0 to 7, matching the eight ball materials.
		colorToLerpTo = Random.Range (0, 8);
		Debug.Log("changing color");
	}



	public enum RunDirection {
		Xaxis,Zaxis
	};

	public enum collectibleType {
		Generic,Cow,Alien, Human , TrainingSphere
	};
}
