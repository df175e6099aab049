/*
 * Animates a rotating hologram display and swaps which child hologram is shown. While
 * switchingHologram is set, Update shrinks the container toward minTargetScale and ramps rotation
 * toward maxRotationSpeed. Otherwise it grows back toward maxTargetScale at defaultrotationSpeed.
 * Callers deactivate every element and then activate one by name, which also updates the info text
 * two seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Hologramcontainer : MonoBehaviour {
	public GameObject[] hologramObjects = new GameObject[0];
	public float minTargetScale;
	public float maxTargetScale = 1;
	public float minimumScaleSize ;
	public float maximumScaleSize ;
	//------------------
	public float rotationSpeed;
	public float defaultrotationSpeed = 1 ;
	public float maxRotationSpeed = 1 ;
	public bool switchingHologram;
	public string HologramToDisplay = string.Empty;
	public string LastHologramViewed = string.Empty;
	public float scaleTime = 1f;
	public float rotationTime = 1f;
	//--------------------
	public HologramInfoContainer infotypeClass;
	
	void Start () {
	DeactivateElements();
	ActivateHologramElement("CityHologramPrefab");
	rotationSpeed = defaultrotationSpeed;
	}
	
	void Update () {
	if(switchingHologram){
			//this should change the speeds of the scales on the hologram, keeps the panning effect inside of the hologram
			 rotationSpeed = Mathf.MoveTowards(rotationSpeed, maxRotationSpeed, rotationTime * Time.deltaTime);
			
			// Lerp by scaleTime times deltaTime closes a fixed fraction of the gap each frame,
			// e.g. 2% at scaleTime 1 and 0.02 s frames, and Clamp01 keeps each axis between 0 and
			// 1.
			transform.localScale = new Vector3(Mathf.Clamp01(Mathf.Lerp(transform.localScale.x, minTargetScale, scaleTime * Time.deltaTime)),
			Mathf.Clamp01(Mathf.Lerp(transform.localScale.y, minTargetScale, scaleTime * Time.deltaTime)),
			Mathf.Clamp01(Mathf.Lerp(transform.localScale.z, minTargetScale, scaleTime * Time.deltaTime)));
			
			
			}
			else{//normal rotation sttting
				
			// MoveTowards changes the speed linearly, by at most rotationTime per second, unlike
			// the eased scale.
			rotationSpeed = Mathf.MoveTowards(rotationSpeed, defaultrotationSpeed, rotationTime * Time.deltaTime);
			transform.localScale = new Vector3(Mathf.Clamp01(Mathf.Lerp(transform.localScale.x, maxTargetScale, scaleTime * Time.deltaTime)),
			Mathf.Clamp01(Mathf.Lerp(transform.localScale.y, maxTargetScale, scaleTime * Time.deltaTime)),
			Mathf.Clamp01(Mathf.Lerp(transform.localScale.z, maxTargetScale, scaleTime * Time.deltaTime)));
			}
			
			// rotationSpeed is in degrees per second about the local up axis.
			transform.Rotate(Vector3.up * rotationSpeed * Time.deltaTime, Space.Self);
	}
	
	public void ActivateHologramElement(string hologramObjectname){
	for (int i=0; i < hologramObjects.Length; i++) {
		
		// Matching is by exact object name; every match is activated, and with no match all
		// elements stay as they are.
		if(hologramObjectname == hologramObjects[i].name){
			hologramObjects[i].SetActive(true);
			
		// The array index is what reaches ChangeHologramInfoText, so the order of hologramObjects
		// selects the text.
		StartCoroutine(DisplayHologramSubjectInfo(i));
		}
		}
      }
	
	IEnumerator DisplayHologramSubjectInfo(int hologramtextToDisplay){
		yield return new WaitForSeconds(2);
		infotypeClass.ChangeHologramInfoText(hologramtextToDisplay);
	}
	
	public void DeactivateElements(){
	for (int i=0; i < hologramObjects.Length; i++) {
		hologramObjects[i].SetActive (false);
      }
	}
	public void RenderHologramObject(string HologramName){
	
	// Keys outside these four activate nothing.
	switch(HologramName){
	case "Craft":
			ActivateHologramElement("HaunebuHologram");
			break;
	case "Level":
			ActivateHologramElement("CityHologramPrefab");
			break;
	case "Enemies":
			ActivateHologramElement("Hologram_Helicopters_Transport");
		break;
	case "Resources":
			ActivateHologramElement("ResourcesHologramPrefab");
		break;
	}
}
}
