using UnityEngine;
using System.Collections;

/// <summary>
/// Receives FireAnnhilationBeam on the beam's trigger capsule: drops the hammer, blows the bomb and
/// turns the capsule on for beamDuration seconds, sending enough damage to destroy whatever it
/// touches.
/// </summary>
public class AnnhilationBeam : MonoBehaviour {
	
	public GameObject annhilationBeamParticle;
	public float beamDuration = 1f;
	public int beamDamage = 100;
	
	void Start () {
	
	}
	
	void FireAnnhilationBeam(){
		StartCoroutine(DropTheHammer());
	}
	
	IEnumerator DropTheHammer(){
		GameController.instance.soundControl.PlayAnnhilationBeamDroppingTheHammerSound();
		GameController.instance.soundControl.PlayAnnhilationBeamBlowingTheBombSound();
		Instantiate(annhilationBeamParticle, transform.position, Quaternion.identity);
		collider.enabled = true;
		yield return new WaitForSeconds(beamDuration);
		collider.enabled = false;
		GameController.instance.soundControl.StopAnnhilationBeamDroppingTheHammerSound();
	}
	
	// The receiver is optional, so what cannot be damaged is left alone.
	void OnTriggerEnter(Collider other){
		other.gameObject.SendMessage("ApplyDamage", beamDamage, SendMessageOptions.DontRequireReceiver);
	}
}
