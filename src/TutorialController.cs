/*
 * Runs a timed, step-by-step controls tutorial and sets the starting random colors of shared
 * materials. Start launches the welcome coroutine, which after 11 seconds sets tutorialStarted.
 * From then on, Update latches key presses and weapon use into step flags. CheckTutorialPosition
 * picks the message for the first unfinished step. The latestMessageDisplayed flag is shared by
 * Update, CheckTutorialPosition, ResetStatementLabel and the coroutines, so each step's text is
 * set and the typewriter restarted once per step change. Steps 4 and 9 finish on 20-second timers,
 * not on input.
 */
using UnityEngine;
using System.Collections;

public class TutorialController : MonoBehaviour {

	public VREnemySpawners EnemySpawner;
	public bool coorPickingBuilding;
	public TypewriterEffect typeWriterClass;
	/// <summary>
	/// False means a new step message is pending: CheckTutorialPosition sets the text, then Update
	/// restarts the typewriter and sets this back to true in the same frame.
	/// </summary>
	public bool latestMessageDisplayed;
	public bool TutorialStep1Accomplished;
	public bool TutorialStep2Accomplished;
	public bool TutorialStep3Accomplished;
	public bool TutorialStep4Accomplished;
	public bool TutorialStep5Accomplished;
	public bool TutorialStep6Accomplished;
	public bool TutorialStep7Accomplished;
	public bool TutorialStep8Accomplished;
	public bool TutorialStep9Accomplished;
	public bool TutorialStep10Accomplished;
	/// <summary>
	/// These latch to true once a key is seen in any frame, so keys needed together may be pressed
	/// one at a time.
	/// </summary>
	public bool pressedWKey;
	public bool pressedAKey;
	public bool pressedSKey;
	public bool pressedDKey;
	public bool pressedQKey;
	public bool pressedZKey;
	public bool pressedUpArrowKey;
	public bool pressedDownArrowKey;
	public bool pressedLeftArrowKey;
	public bool pressedRightArrowKey;
	public bool tutorialStarted = false;
	public bool gaveWeaponsIntro = true;
	// Use this for initialization
	void Start () {
		InitializedTutorialWelcome();

		/* These coroutines Couldnt be initiated from the GameController objects ,
		due to ordering Issues in Monobehaviors so are being initialized from this object*/
		StartCoroutine( AssignInitalBallMaterialColors() );
		StartCoroutine( AssignInitialBuildingVRColors() );
	}
	
	// Update is called once per frame
	void Update () {
		// tutorialStarted is set when the welcome has been shown for 10 seconds, so key checks and
		// step messages wait for it.
		if( tutorialStarted == true ) {
			// This must run before the typewriter reset below, so the reset plays the text chosen
			// for the new step.
			CheckTutorialPosition();
			if( latestMessageDisplayed == false ){
				typeWriterClass.ResetTypeWriteEffect();
				latestMessageDisplayed = true;
			}
			// All four arrow flags must be latched. For example, pressing up, then down, left and
			// right on later frames completes step 1 on the frame after the last press.
			if( pressedUpArrowKey && pressedDownArrowKey && pressedLeftArrowKey && pressedRightArrowKey && TutorialStep1Accomplished == false){
				TutorialStep1Accomplished = true;
				latestMessageDisplayed = false;
			}
			if( pressedAKey && pressedDKey && TutorialStep2Accomplished == false){
				TutorialStep2Accomplished = true;
				latestMessageDisplayed = false;
			}

			if( pressedQKey && pressedZKey && TutorialStep3Accomplished == false && TutorialStep2Accomplished == true){
				TutorialStep3Accomplished = true;
				latestMessageDisplayed = false;
			}

			// Keys are polled only while their step is pending, so early presses of A, D, Q or Z
			// don't count toward later steps.
			if( TutorialStep1Accomplished == false ){
				if( Input.GetKey("up") == true ){
					pressedUpArrowKey = true;
				}
				if( Input.GetKey("down") == true ){
					pressedDownArrowKey = true;
				}
				if( Input.GetKey("left") == true ){
					pressedLeftArrowKey = true;
				}
				if( Input.GetKey("right") == true ){
					pressedRightArrowKey = true;
				}
			}

			if( TutorialStep1Accomplished == true && TutorialStep2Accomplished == false ){
				if( Input.GetKey(KeyCode.A) == true ){
					pressedAKey = true;
				}
				if( Input.GetKey(KeyCode.D) == true ){
					pressedDKey = true;
				}
			}

			if( TutorialStep3Accomplished == false && TutorialStep2Accomplished == true ){
				if( Input.GetKey(KeyCode.Q) == true ){
					pressedQKey = true;
				}
				if( Input.GetKey(KeyCode.Z) == true ){
					pressedZKey = true;
				}
			}

			// Steps 5 to 8 each need the previous step done, the matching tool selected and Space
			// held on the same frame.
			if ( TutorialStep4Accomplished == true && TutorialStep5Accomplished == false && GameController.instance.currentlySelectedTool == GameController.shipTools.RapidFireProjectiles && Input.GetKey(KeyCode.Space) == true ){
				TutorialStep5Accomplished = true;
				latestMessageDisplayed = false;
			}

			if ( TutorialStep5Accomplished == true && TutorialStep6Accomplished == false && GameController.instance.currentlySelectedTool == GameController.shipTools.AbductionBeam && Input.GetKey(KeyCode.Space) == true ){
				TutorialStep6Accomplished = true;
				latestMessageDisplayed = false;
			}

			if ( TutorialStep6Accomplished == true && TutorialStep7Accomplished == false && GameController.instance.currentlySelectedTool == GameController.shipTools.DeathSphere && Input.GetKey(KeyCode.Space) == true ){
				TutorialStep7Accomplished = true;
				latestMessageDisplayed = false;
			}

			if ( TutorialStep7Accomplished == true && TutorialStep8Accomplished == false && GameController.instance.currentlySelectedTool == GameController.shipTools.AnnhilationBeam && Input.GetKey(KeyCode.Space) == true ){
				TutorialStep8Accomplished= true;
				latestMessageDisplayed = false;
			}


		}
	}

	public void InitializedTutorialWelcome(){

		StartCoroutine( DisplayWelcomeText());
	}





	/// <summary>
	/// One second after Start, the welcome text is set and typed out. After ten more seconds,
	/// Update takes over, and clearing latestMessageDisplayed makes step 1's message appear.
	/// </summary>
	IEnumerator DisplayWelcomeText(){
		yield return new WaitForSeconds(1f);
		typeWriterClass.mText = "Welcome to the X19 training facility, we will briefly \n" +
			"go over your ships capabilities. For Training purposes \n" +
			"your ships weapons will recharge much faster than normal";

		typeWriterClass.ResetTypeWriteEffect();
		yield return new WaitForSeconds(10f);
		tutorialStarted = true;
		latestMessageDisplayed = false;
	}

	/// <summary>
	/// Each branch is reached only while latestMessageDisplayed is false. That is true on the first
	/// frame after a step flag changes, and Update sets it to true right after this call, so each
	/// branch body runs once per step change.
	/// </summary>
	void CheckTutorialPosition(){
		/*
         * if the the above bool variables are still false keep updating the tutorial based on what variables still need to be met
		 * 	The way this is written the latestmessagedisplayed should remain true until the correct controls have been pressed
		 * */
		if( TutorialStep1Accomplished == false && latestMessageDisplayed == false ){
			
			ResetStatementLabel("Let's begin, the Up and Down arrow keys move your ship forward \n" +
				"and backwards while you can strafe to the  left and right with \n" +
				"the left and right arrow Keys. Please try it now...");



		}
		else if ( TutorialStep2Accomplished == false && latestMessageDisplayed == false ){
			ResetStatementLabel("You can Rotate the Direction in which your craft is looking with \n" +
				"the A key to rotate  left and  with the D key to rotate right ");
		}
		else if (TutorialStep3Accomplished == false && latestMessageDisplayed == false ){
			ResetStatementLabel("You can also adjust your view of you craft and the surrounding \n" +
				"area using the Q key to zoom in and the Z key to zoom out ");
		}


		else if( TutorialStep4Accomplished == false && latestMessageDisplayed == false ){
			ResetStatementLabel("Next we will go over your Arsenal, please Note the buttons below \n" +
				"they are all mapped to the 1,2,3, and 4 keys  and all can be \n" +
				"activated by pressing space. After using the weapons you may \n" +
				"have to wait a short time before using them again. ");
			// This starts only once, because the branch isn't re-entered until
			// latestMessageDisplayed is cleared again. Twenty seconds later, the coroutine marks
			// step 4 done.
			StartCoroutine( giveBriefWeaponIntro() );
		}
		
		else if(TutorialStep5Accomplished == false && latestMessageDisplayed == false ){
			ResetStatementLabel("The First weapon is the rapid fire energy cannon , causes \n" +
				"minimal damage but also the fastest weapon of your arsenal and \n" +
				"great for causing long-range damge.");
		}

		else if(TutorialStep6Accomplished == false && latestMessageDisplayed == false ){
			ResetStatementLabel("The Second tool is your Abduction beam, by pressing 2 and \n" +
				"selecting and holding space over a potential research specimen \n" +
				"you can collect them. Destroy one of the Columns , press the \n" +
				"2 key , and  hold space to collect the spheres. ");
		}

		else if( TutorialStep7Accomplished == false && latestMessageDisplayed == false ){
			// Enemies are spawned and their respawn timers started once, when step 6 completes and
			// step 7's message is chosen.
			EnemySpawner.instantiateEnemyGameObjects();
			EnemySpawner.InitRespawnIntervals();
			ResetStatementLabel("The Third Tool is the thermal percussive  blast, a great weapon \n" +
				"for close-range attacks , you can access the weapon by pressing \n" +
				"the 3 key and then pressing the space key  ");
		}

		else if(TutorialStep8Accomplished == false && latestMessageDisplayed == false ){
			ResetStatementLabel("The final Tool is the Devestation Beam a weapon that will \n" +
				"immediately clear a large area of buildings and enemies but \n" +
				"requires a significant amount of time to charge. To Fire  \n" +
				"press the 4 key and hold the space bar key until the beam \n" +
				"is deployed.");
		}

		else if(TutorialStep9Accomplished == false && latestMessageDisplayed == false ){
			ResetStatementLabel("Now that you have been exposed to all of the controls and \n" +
				"weapons of your space ship feel free to stay here and \n" +
				"continue practicing or leave and begin your assault on \n" +
				"Metropolis!  ");

			// Twenty seconds after the closing message is shown, EndTutorial marks step 9 done,
			// which moves on to the step 10 text.
			StartCoroutine( EndTutorial() );
		}


		else if( TutorialStep10Accomplished == false && latestMessageDisplayed == false ){
			ResetStatementLabel("\n\n    ");
		}

	}

	/// <summary>
	/// Calls CheckTutorialPosition directly to set the step 10 text. The typewriter restarts on the
	/// next frame, when Update sees latestMessageDisplayed is false.
	/// </summary>
	public IEnumerator EndTutorial(){
		yield return new WaitForSeconds(20f);
		TutorialStep9Accomplished = true;
		latestMessageDisplayed = false;
		CheckTutorialPosition();
	}

	/// <summary>
	/// Only swaps the text and keeps the flag false. The typewriter is restarted by Update, not
	/// here.
	/// </summary>
	public void ResetStatementLabel(string StatusUpdate){
		typeWriterClass.mText = StatusUpdate;
		latestMessageDisplayed = false;
	}


	IEnumerator AssignInitialBuildingVRColors(){
		yield return new WaitForSeconds(0.25f);
		// The four building materials get random colors, and each is copied into initialMatColors
		// at the same index, so those arrays must hold at least four entries.
		for( int i = 0 ; i < 4 ; i ++ ){
			GameController.instance.VirtualBuildingMaterials[i].color = ColorPicker ();
			GameController.instance.initialMatColors[i] = GameController.instance.VirtualBuildingMaterials[i].color;
		}
		
	}

	public void AssignBallMaterialColors(){
		
		/*This was written like this so that not every ball is showing the same color
		 * the randomized numbers in this area only control is on the openning GameController
		 * intitial distribution of colors.
		 * 
		 * Later on in the Game these Randomized numbers should not factor in.
		 * */
		for ( int i = 0 ; i < 8 ; i ++ ){
				// Each of the eight ball materials gets its own random pick, so ballMaterials
				// needs at least eight entries.
				GameController.instance.ballMaterials[i].color = ColorPicker ();
		}
	}


	IEnumerator AssignInitalBallMaterialColors (){
		// Waits one second before coloring the balls, after the building colors, which start at
		// 0.25 seconds.
		yield return new WaitForSeconds(1f);
		
		AssignBallMaterialColors();

	}

	public Color ColorPicker(){
		
		// Integer Random.Range excludes its upper bound, so colortoselect is 1 to 4. For example,
		// 3 returns green, and 4 returns magenta.
		int colortoselect = Random.Range(1,5);
		Color colortoreturn = Color.blue;
		switch( colortoselect ){
		case 0:
			colortoreturn = Color.white;
			break;
			
			
		case 1:
			colortoreturn = Color.blue;
			break;
			
		case 2:
			colortoreturn = Color.cyan;
			break;
			
		case 3:
			colortoreturn = Color.green;
			break;
			
		case 4:
			colortoreturn = Color.magenta;
			break;
			
		case 5:
			colortoreturn = Color.red;
			break;
			
		case 6:
			colortoreturn = Color.yellow;
			break;
			
		default:
			Debug.Log("No Color Selected");
			break;
		}
		
		return colortoreturn;
	}


	/// <summary>
	/// The weapons overview stays on screen for 20 seconds. Clearing latestMessageDisplayed then
	/// brings up the step 5 text.
	/// </summary>
	IEnumerator giveBriefWeaponIntro(){
		yield return new WaitForSeconds (20f);
		TutorialStep4Accomplished = true;
		latestMessageDisplayed = false;
	}
}
