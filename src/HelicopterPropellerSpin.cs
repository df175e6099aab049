/*
 * Spins the object each frame about its own Y axis when set to Horizontal, or its X axis when
 * Vertical, at rotationSpeed degrees per second; None leaves it still.
 */
using UnityEngine;

public class HelicopterPropellerSpin : MonoBehaviour {

	public enum rotationType{
		None,
		Horizontal,
		Vertical
	}
	public rotationType currentRotationType;
	public float rotationSpeed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(currentRotationType == rotationType.Horizontal){
			this.transform.Rotate(new Vector3(0,rotationSpeed,0)*Time.deltaTime,Space.Self);
		}
		else if(currentRotationType == rotationType.Vertical){
			this.transform.Rotate(new Vector3(rotationSpeed,0,0)*Time.deltaTime,Space.Self);
		}
	}
}
