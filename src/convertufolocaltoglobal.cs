using UnityEngine;

public class convertufolocaltoglobal : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Set every frame so creatures always compare against this object's current transform.
		GameController.instance.CurrentPlayerPosition = transform;
	}
}
