/*
 * When the press is released, has the game controller refresh its current scores and then show the
 * high-score list.
 */
using UnityEngine;

public class HighScoresPanelbutton : MonoBehaviour {
	public GameController gameControllerInstance;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnPress(bool pressed){
		if(pressed){
			
		}
		else{
			gameControllerInstance.AssignCurrentScores();
			gameControllerInstance.ShowHighScoresList = true;
		}
	}
}
