/*
 * Adds its game object to the shared navigation node list when it starts.
 */
using UnityEngine;

public class graphNode : MonoBehaviour {
	
	
	
	void Start () {
		GameController.instance.NavigationNodeList.Add(gameObject);
	}
	
	void Update () {
	
	}
}
