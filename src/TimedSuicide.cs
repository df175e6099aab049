/*
 * Destroys its own game object timeTilDeath seconds after Start begins the coroutine.
 */
using UnityEngine;
using System.Collections;

public class TimedSuicide : MonoBehaviour {
	
	public float timeTilDeath;
	
	void Start () {
		StartCoroutine("TimeTilObjectDeath");
	}
	
	void Update () {
		
	}
	
	IEnumerator TimeTilObjectDeath()
	{
		yield return new WaitForSeconds(timeTilDeath);
		Destroy(gameObject);
	}
}
