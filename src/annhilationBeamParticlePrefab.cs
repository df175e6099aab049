/*
 * Plays explosionParticle once, as soon as this object starts running.
 */
using UnityEngine;

public class annhilationBeamParticlePrefab : MonoBehaviour {
	
	public ParticleSystem smokeDustParticle;
	public ParticleSystem explosionParticle;
	public float explosionStartSpeedLerpSpeed;
	public float explosionGravityMultiplierLerpSpeed;
	public float gravityMultiplierMax;
	public float explosionStartSpeedMax;
	
	void Start () {
	explosionParticle.Play();
	}
	
	void Update () {
		
	}
}
