/*
 * Drives the player's UFO. Start sets the craft's height transform to 70, gives the GameController
 * the ship's transform and respawn point, and switches from flight to landing sound. Each frame
 * Update eases the shown health toward a target value, lowers the craft until it locks at hover
 * height, and once it is set runs the four weapons and the movement keys. DamageUFO and
 * RestoreufoHealth only move playerHealthRepresentation, and Update carries playerhealth toward it
 * and updates the health label. The weapons share the firingWeapon1–4 flags on GameController, and
 * each one's firing check tests the other weapons' flags.
 */
using UnityEngine;
using System;
using System.Collections;

public class PlayerController : MonoBehaviour {
	
	public float playerhealthchangeSpeed;

	/// <summary>
	/// Shown health, which trails playerHealthRepresentation (the target) a little each frame and
	/// is clamped to 0–100.
	/// </summary>
	public float playerhealth = 100;
	public float playerHealthRepresentation = 100;
	public Transform PlayerCameraFocalPoint;

	// Ship movement variables
	public GameObject ufoObject; // the UFO Object itself
	/// <summary>
	/// Set once the descent ends; from then on Update runs weapons and movement every frame.
	/// </summary>
	public bool shipIsSet; // is the ship done locking into position ?
	/// <summary>
	/// Keeps the descent branch from running again after the craft has locked.
	/// </summary>
	public bool shipLocked;
	public bool displayedInitialStatus;
	public Vector3 movementVector;
	public float MovementSpeed;
	public float minimumMovementSpeed;
	public float XMovement;
	public float YMovement;
	public float ZMovement;

	// Ship weaponry handeling
	public bool ProjectileAvailable = true;
	/// <summary>
	/// Seconds createBreakInfire keeps ProjectileAvailable false after each rapid-fire shot.
	/// </summary>
	public float delayInRateOffire;
	
	// Abduction Beam variables
	public float abductionBeamStartTime;
	
	// Death Sphere Variables;
	public float deathSphereTransitionSpeed;
	
	// AnnhilationBeamVariables
	public float annhilationBeamStartTime;
	// Firing squencer variables
	public bool abductionBeamInitiated;
	/// <summary>
	/// Set when the death sphere fires and cleared once its collider radius reaches 2.
	/// </summary>
	public bool firedDeathSphere;
	public bool annhilationBeamStarted;
	public bool annhilationBeamFired;
	// Ship prefab references
	public GameObject RapidFireProjectile;
	public Transform PlayerUFOHeight;
	// Ship Components that will be used or taken advantage of
	public GameObject projectile;
	public GameObject AbductionBeam;
	public SphereCollider deathSphereCollider;
	public CapsuleCollider annhilationBeam;
	public float beamColorChangeTime;
	// Particle Systems
	public ParticleSystem AbductionBeamParticle;
	public ParticleSystem deathSphereParticle;
	/// <summary>
	/// Extra share of the collider radius added to the particle size, e.g. radius 1 with multiplier
	/// 0.5 gives start size 1.5.
	/// </summary>
	public float deathSphereParticleRadiusMultiplier;
	public ParticleSystem deathSphereSmokeParticle;
	public ParticleSystem annhilationBeamChargeParticle;
	
	
	// Use this for initialization
	void Start () {
		GameController.instance.CurrentPlayerPosition = ufoObject.transform;
		// The craft starts high at local height 70; Update then lowers it to hover height.
		PlayerUFOHeight.transform.localPosition = new Vector3(PlayerUFOHeight.transform.localPosition.x,70,PlayerUFOHeight.transform.localPosition.z);
		GameController.instance.AssignShipRespawnPoint(this.gameObject);
		GameController.instance.soundControl.StopUFOFlightSound();
		GameController.instance.soundControl.PlayUFOLandingSound();
	}
	
	// Update is called once per frame
	void Update () {
		if(playerHealthRepresentation != playerhealth){
			// Lerp closes a fraction of the gap per frame: with playerhealth 100, target 80 and
			// playerhealthchangeSpeed * Time.deltaTime = 0.1, it becomes 98 and the label reads
			// "98%".
			playerhealth = Mathf.Clamp(Mathf.Lerp(playerhealth,playerHealthRepresentation,playerhealthchangeSpeed * Time.deltaTime),0,100);
			GameController.instance.PlayerHealth.text = Convert.ToInt32(playerhealth).ToString() + "%";
			// Exactly 30 matches neither colour test; from 70 upward the label takes its normal colour
			// again.
			if(playerhealth >= 70){
				GameController.instance.PlayerHealth.color = GameController.instance.healthNormal;
			}
			if(playerhealth < 30){
				GameController.instance.PlayerHealth.color = GameController.instance.healthRed;
			}
			if(playerhealth <70 && playerhealth > 30){
				GameController.instance.PlayerHealth.color = GameController.instance.healthOrange;
			}
			// Lerp only nears its target, so the rounded value is tested: 0.4 rounds to 0 and
			// counts as a lost ship.
			if(Convert.ToInt32(playerhealth) <= 0){
				GameController.instance.playerShipLost();
			}
		}
		
		// Keeps only the yaw, so pitch and roll are always zero.
		this.transform.eulerAngles = new Vector3(0,this.transform.eulerAngles.y,0);
		if(!shipLocked){
			// Lerp toward 2.71487 never lands on it exactly, so the 2.8 threshold ends the descent
			// and the else branch snaps to hover height; e.g. with a factor of 0.025 the height
			// goes from 70 to about 68.32 on the first frame.
			if(PlayerUFOHeight.transform.localPosition.y > 2.8f && !shipIsSet){
				PlayerUFOHeight.transform.localPosition = new Vector3(PlayerUFOHeight.transform.localPosition.x,Mathf.Lerp(PlayerUFOHeight.transform.localPosition.y,2.71487f,1.25f * Time.deltaTime),PlayerUFOHeight.transform.localPosition.z);
				
				// The "Entering atmosphere" status appears once per descent and never in training
				// mode.
				if(!displayedInitialStatus){
					if(!GameController.instance.inTrainingMode){
						GameController.instance.ResetShipStatus("Entering atmosphere",false);
						displayedInitialStatus = true;
					}
				}
			}
			else{
				PlayerUFOHeight.transform.localPosition = new Vector3(0,2.71487f,0);
				shipIsSet = true;
				shipLocked = true;
			}
		}
		if(shipIsSet){
			// This runs on every frame after landing; PlayUFOFlightSound checks isPlaying, so the
			// flight sound is not restarted.
			GameController.instance.soundControl.StopUFOLandingSound();
			GameController.instance.soundControl.PlayUFOFlightSound();
			PlayerUFOHeight.transform.localPosition = new Vector3(PlayerUFOHeight.transform.localPosition.x,2.71487f,PlayerUFOHeight.transform.localPosition.z) ;
			// While the sphere is active, the particle size follows the collider radius, which
			// eases toward 11.
			if(firedDeathSphere){
				if(!playExplosionRadiusSound){
					playExplosionRadiusSound = true;
					GameController.instance.soundControl.PlayExplosiveRadiusSound();
				}
				deathSphereParticle.Play();
				deathSphereParticle.startSize = deathSphereCollider.radius + (deathSphereCollider.radius * deathSphereParticleRadiusMultiplier);
				deathSphereSmokeParticle.startSize =  deathSphereParticle.startSize;
				deathSphereCollider.radius = Mathf.Lerp(deathSphereCollider.radius,11,deathSphereTransitionSpeed * Time.deltaTime);
				
			}
			// The blast ends once the radius reaches 2, well short of the target 11, so the 11
			// only sets how fast the radius grows.
			if(deathSphereCollider.radius >= 2){
				firedDeathSphere = false;
				deathSphereCollider.radius = 0;
				deathSphereParticle.startSize =  deathSphereCollider.radius;
				deathSphereParticle.Stop();
			}
			
			if(!GameController.instance.PlayerShipDestroyed){
				// Holding Space fires the selected tool; releasing it falls to the else branch,
				// which resets the beams.
				if(Input.GetKey(KeyCode.Space)){
					if(annhilationBeamChargeParticle !=null && GameController.instance.AnnhilationBeamAvailable){
						annhilationBeamChargeParticle.startColor = GameController.instance.annhilationBeamCurrentColor;
					}
					// Charging begins once per press and records its start time;
					// annhilationBeamStarted stays true until Space is released.
					if(GameController.instance.AnnhilationBeamAvailable && GameController.instance.currentlySelectedTool == GameController.shipTools.AnnhilationBeam && !annhilationBeamStarted){
						GameController.instance.soundControl.PlayAnnhilationBeamChargingSound();
						GameController.instance.annhilationBeamCharging = true;
						annhilationBeamStartTime = Time.time;
						annhilationBeamStarted = true;
						annhilationBeamChargeParticle.Play();
					}
					// Fires when Space has been held at least 5 seconds since charging began, and
					// no other weapon flag is set.
					if(Time.time - annhilationBeamStartTime >= 5 && annhilationBeamStarted && GameController.instance.AnnhilationBeamAvailable && !GameController.instance.firingWeapon1 
						&& !GameController.instance.firingWeapon2 && !GameController.instance.firingWeapon3){
						annhilationBeam.gameObject.SendMessage("FireAnnhilationBeam");
						annhilationBeamChargeParticle.Stop();
						GameController.instance.firingWeapon4 = true;
						GameController.instance.initAnnhilationBeamCoolDown();
					}
					
					// ProjectileAvailable is cleared by the coroutine at once and comes back after
					// delayInRateOffire seconds, which limits the rate of fire.
					if(GameController.instance.ProjectilesAvailable && GameController.instance.currentlySelectedTool == GameController.shipTools.RapidFireProjectiles 
						&& !GameController.instance.firingWeapon2 && !GameController.instance.firingWeapon3 && !GameController.instance.firingWeapon4 && ProjectileAvailable){
						StartCoroutine(createBreakInfire());
						projectile = Instantiate(RapidFireProjectile, new Vector3(PlayerUFOHeight.position.x - 0.0f,PlayerUFOHeight.position.y,PlayerUFOHeight.position.z),Quaternion.identity) as GameObject;
						GameController.instance.firingWeapon1 = true;
						GameController.instance.initProjectileCoolDown();
						// The shot takes the ship's rotation, so its forward flight follows the
						// ship's heading.
						projectile.transform.localRotation = gameObject.transform.localRotation;
					}
					
					if( GameController.instance.DeathSphereAvailable && GameController.instance.currentlySelectedTool == GameController.shipTools.DeathSphere 
						&& !firedDeathSphere && !GameController.instance.firingWeapon1 && !GameController.instance.firingWeapon2 && !GameController.instance.firingWeapon4){
						firedDeathSphere = true;
						GameController.instance.firingWeapon3 = true;
						GameController.instance.soundControl.PlayExplosiveRadiusSound();
						GameController.instance.initDeathSphereCoolDown();
					}
					
					if(GameController.instance.AbductionBeamAvailable && GameController.instance.currentlySelectedTool == GameController.shipTools.AbductionBeam && 
						!GameController.instance.firingWeapon1 && !GameController.instance.firingWeapon3 && !GameController.instance.firingWeapon4){
						
						// Sound, start time and the firingWeapon2 flag are set only on the first
						// frame of each hold.
						if(!abductionBeamInitiated){
							abductionBeamInitiated = true;
							GameController.instance.soundControl.PlayAbductionBeamSound();
							GameController.instance.abductionBeamBeingUsed = true;
							abductionBeamStartTime = Time.time;
							GameController.instance.firingWeapon2 = true;
						}
						if(GameController.instance.AbductionBeamAvailable && !GameController.instance.firingWeapon1 && !GameController.instance.firingWeapon3 && !GameController.instance.firingWeapon4){
							// This reduces to m − elapsed × 0.001 / AbductionBeamCooldownTime,
							// clamped to 0–1; elapsed counts from the start of the hold, so the
							// drain per frame grows the longer the beam is held. E.g. m = 1, 2 s
							// held, cooldown 10 gives 0.9998.
							GameController.instance.abductionBeamUsageMeasure = Mathf.Clamp01(1- ((1 - GameController.instance.abductionBeamUsageMeasure) + ((Time.time - abductionBeamStartTime) * 0.001f) / GameController.instance.AbductionBeamCooldownTime));
							AbductionBeamParticle.gameObject.SetActive(true);
							AbductionBeam.name = "AbductionCylinder";
							AbductionBeam.collider.enabled = true;
							AbductionBeamParticle.Play();
							// The camera focal point eases down toward −2 while the beam is on,
							// clamped to the range −2..0.
							PlayerCameraFocalPoint.localPosition = new Vector3(PlayerCameraFocalPoint.localPosition.x,Mathf.Clamp(Mathf.Lerp(PlayerCameraFocalPoint.localPosition.y,-2,1.5f * Time.deltaTime),-2,0),PlayerCameraFocalPoint.localPosition.z);
						}
						
					}
					else if(!GameController.instance.AbductionBeamAvailable){
						AbductionBeam.name = "InactiveAbductionCylinder";
						GameController.instance.abductionBeamBeingUsed = false;
						abductionBeamInitiated = false;
						if(AbductionBeamParticle.isPlaying)
							AbductionBeamParticle.Clear();
					}
					
				}
				else{
					// On release every beam is reset, the camera focal point eases back toward 0,
					// and the explosion sound latch is cleared for the next sphere.
					AbductionBeam.name = "InactiveAbductionCylinder";
					AbductionBeamParticle.Stop();
					StopBeamSoundEffects();
					annhilationBeamStarted = false;
					GameController.instance.annhilationBeamCharging = false;
					
					GameController.instance.abductionBeamBeingUsed = false;
					abductionBeamInitiated = false;
					annhilationBeamChargeParticle.Stop();
					PlayerCameraFocalPoint.localPosition = new Vector3(PlayerCameraFocalPoint.localPosition.x,Mathf.Clamp(Mathf.Lerp(PlayerCameraFocalPoint.localPosition.y,0,1.5f * Time.deltaTime),-2,0),PlayerCameraFocalPoint.localPosition.z);
					playExplosionRadiusSound = false;
					// reset the values
					GameController.instance.ResetAllWeaponFireVariables ();
				}
				
				// A and D turn the ship at 60 degrees per second; the arrow keys set the local
				// speed on an axis to full MovementSpeed.
				if(!GameController.instance.gameover){
					if(Input.GetKey(KeyCode.A)){
						transform.Rotate(new Vector3(0,-60,0)*Time.deltaTime,Space.Self);
						
					}
					if(Input.GetKey(KeyCode.D)){
						transform.Rotate(new Vector3(0,60,0)*Time.deltaTime,Space.Self);
						
					}
					if(Input.GetKey(KeyCode.UpArrow)){
						ZMovement = MovementSpeed * 1f;
					}
					if(Input.GetKey(KeyCode.DownArrow)){
						ZMovement = MovementSpeed * -1f;
					}
					if(Input.GetKey(KeyCode.LeftArrow)){
						XMovement = MovementSpeed * -1f;
					}
					if(Input.GetKey(KeyCode.RightArrow)){
						XMovement = MovementSpeed * 1f;
					}
				}
				
				
			}
			
			// The 0.9 decay is applied per frame, not per second: a speed of 10 falls to about
			// 3.49 after ten frames without input.
			XMovement = XMovement * 0.9f;
			YMovement = YMovement * 0.9f;
			ZMovement = ZMovement * 0.9f;
			Mathf.Clamp(XMovement,minimumMovementSpeed,MovementSpeed);
			Mathf.Clamp(YMovement,minimumMovementSpeed,MovementSpeed);
			Mathf.Clamp(ZMovement,minimumMovementSpeed,MovementSpeed);
			// Moves in local space, so the arrow keys act relative to the ship's heading.
			transform.Translate(new Vector3(XMovement,YMovement,ZMovement) * Time.deltaTime,Space.Self);
		}
	}
	
	// set initial settings for the weapons
	public void SetInitialWeaponsSetting(){
		// A radius of 0 keeps the death-sphere collider out of action until the next firing.
		deathSphereCollider.radius = 0f;
	}
	
	/// <summary>
	/// Clears ProjectileAvailable at once and sets it again after delayInRateOffire seconds.
	/// </summary>
	IEnumerator createBreakInfire(){
		ProjectileAvailable = false;
		yield return new WaitForSeconds(delayInRateOffire);
		ProjectileAvailable = true;
	}
	
	public void DamageUFO(float damage){
		// Only the target drops; Update lowers the shown health toward it over the next frames.
		playerHealthRepresentation -= damage;
	}
	
	public void RestoreufoHealth(float healthToAdd){
		// Capped at 100, e.g. 95 plus 10 gives 100.
		playerHealthRepresentation = Mathf.Min(playerHealthRepresentation + healthToAdd, 100);
	}
	
	/// <summary>
	/// Latch so the death-sphere loop plays the explosion sound at most once per Space hold;
	/// cleared on release.
	/// </summary>
	public bool playExplosionRadiusSound = false;
	
	/// <summary>
	/// Called on Space release to stop the abduction and charging sounds.
	/// </summary>
	public void StopBeamSoundEffects(){
		GameController.instance.soundControl.StopAbductionBeamSound();
		GameController.instance.soundControl.StopAnnhilationBeamChargingSound();
	}
}
