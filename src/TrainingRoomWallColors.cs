/*
 * Eases the wall material's color toward the shared trainingRoomColor, closing roughly 22% of the
 * remaining gap per second.
 */
using UnityEngine;

public class TrainingRoomWallColors : MonoBehaviour {
	
	float WallColorChangeSpeed = 0.25f;
	
	void Start () {
	
	}
	
	void Update () {
		
		gameObject.renderer.material.color = Color.Lerp(gameObject.renderer.material.color, GameController.instance.trainingRoomColor, WallColorChangeSpeed * Time.deltaTime);
	}
}
