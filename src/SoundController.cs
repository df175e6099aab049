/*
 * Holds every game AudioSource and gives other scripts named play and stop calls. The three music
 * calls do nothing while muteSceneMusic is true. Most effect calls check isPlaying, so code that
 * calls them each frame does not restart the clip; a few clips start partway in.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {
	/// <summary>
	/// Gates only the main menu, training room and level music; effect sounds ignore it.
	/// </summary>
	public bool muteSceneMusic = true;
	// All of the sound sources
	public AudioSource AudioSource_MainMenuMusic;
	public AudioSource AudioSource_LevelMusic;
	public AudioSource AudioSource_TutorialMusic;
	public AudioSource AudioSource_AbductionBeamOn;
	public AudioSource AudioSource_Explosion;
	public AudioSource AudioSource_Helicopter;
	public AudioSource AudioSource_DestroyBuilding;
	public AudioSource AudioSource_AnnhilationBeamSound;
	public AudioSource AudioSource_RapidFireProjectile;
	public AudioSource AudioSource_HologramSound;
	public AudioSource AudioSource_UFOLandingSound;
	public AudioSource AudioSource_MessageRecieved_Clip;
	public AudioSource AudioSource_UFO_Landing_Clip;
	public AudioSource AudioSource_UFO_Flight_Clip;
	public AudioSource AudioSource_AbductionBeamOn_Clip;
	public AudioSource AudioSource_ExplosiveRadialBlast_Clip;
	public AudioSource AudioSource_Helicopter_Clip;
	public AudioSource AudioSource_DestroyBuilding_Clip;
	public AudioSource AudioSource_AnnhilationBeamCharging_Clip;
	public AudioSource AudioSource_AnnhilationBeamDroppingTheHammer_Clip;
	public AudioSource AudioSource_AnnhilationBeamBlowingTheBomb_Clip;
	public AudioSource AudioSource_RapidFireProjectile_Clip;
	public AudioSource AudioSource_HologramSound_Clip;
	public AudioSource AudioSource_VirtualExplosion;
	public AudioSource AudioSource_PressedButtonSound;
	public AudioSource AudioSource_HologramOpen;
	public AudioSource AudioSource_HologramClose;
	public AudioSource AudioSource_AbductionComplete;
	
	// Use this for initialization
	void Start () {
		// The annihilation beam source starts at volume 0; ResetAnnhilationBeamVolume is the only
		// method here that changes it.
		ResetAnnhilationBeamVolume(0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void PlayMainMenumusic(){
		if(!muteSceneMusic){
		AudioSource_MainMenuMusic.Play();
		}
	}
	
	public void PlayTrainingRoomMusic(){
		if(!muteSceneMusic){
		AudioSource_TutorialMusic.Play();
		}
	}
	
	public void PlayLevelmusic(){
		if(!muteSceneMusic){
			AudioSource_LevelMusic.Play();
		}
	}
	
	public void PlayUFOLandingSound(){
		// This call does not check isPlaying, so calling it again starts the landing sound over.
		AudioSource_UFOLandingSound.Play();
	}
	public void StopUFOLandingSound(){
		if(AudioSource_UFOLandingSound.isPlaying){
			AudioSource_UFOLandingSound.Stop();
		}
	}
	public void PlayUFOFlightSound(){
		// Guarded because PlayerController calls this on every frame after landing.
		if(!AudioSource_UFO_Flight_Clip.isPlaying){
			AudioSource_UFO_Flight_Clip.Play();
		}
	}
	public void StopUFOFlightSound(){
		if(AudioSource_UFO_Flight_Clip.isPlaying){
			AudioSource_UFO_Flight_Clip.Stop();
		}
	}
	public void PlayNewMessageSound(){
	}
	
	public void PlayRapidFireProjectieSound(){
	}
	
	public void PlayAbductionBeamSound(){
		// Guarded because PlayerController calls this while the beam is held, so the sound plays
		// on instead of restarting.
		if(!AudioSource_AbductionBeamOn.isPlaying){
			AudioSource_AbductionBeamOn.Play();
		}
	}
	public void StopAbductionBeamSound(){
		if(AudioSource_AbductionBeamOn.isPlaying){
			AudioSource_AbductionBeamOn.Stop();
		}
	}
	
	public void PlayabductionCompleteSound(){
		AudioSource_AbductionComplete.Play();
	}
	
	public void PlayExplosiveRadiusSound(){
		if(!AudioSource_ExplosiveRadialBlast_Clip.isPlaying){
			// Starts 0.3 seconds into the clip, and only if it is not already playing.
			AudioSource_ExplosiveRadialBlast_Clip.time = 0.3f;
			AudioSource_ExplosiveRadialBlast_Clip.Play();
		}
	}
	public void PlayAnnhilationBeamChargingSound(){
		if(!AudioSource_AnnhilationBeamCharging_Clip.isPlaying){
			// Starts one second into the clip; a repeat call during the charge leaves it running.
			AudioSource_AnnhilationBeamCharging_Clip.time = 1f;
			AudioSource_AnnhilationBeamCharging_Clip.Play();
		}
	}
	public void StopAnnhilationBeamChargingSound(){
		// No isPlaying check here, since calling Stop on a source that is silent does nothing.
		AudioSource_AnnhilationBeamCharging_Clip.Stop();
	}
	
	public void PlayAnnhilationBeamDroppingTheHammerSound(){
		if(!AudioSource_AnnhilationBeamDroppingTheHammer_Clip.isPlaying){
		AudioSource_AnnhilationBeamDroppingTheHammer_Clip.Play();
		}
	}
	
	public void StopAnnhilationBeamDroppingTheHammerSound(){
		if(AudioSource_AnnhilationBeamDroppingTheHammer_Clip.isPlaying){
		AudioSource_AnnhilationBeamDroppingTheHammer_Clip.Stop();
		}
	}
	
	public void PlayAnnhilationBeamBlowingTheBombSound(){
		if(!AudioSource_AnnhilationBeamBlowingTheBomb_Clip.isPlaying){
			// Starts three seconds into the clip.
			AudioSource_AnnhilationBeamBlowingTheBomb_Clip.time = 3f;
			AudioSource_AnnhilationBeamBlowingTheBomb_Clip.Play();
		}
	}
	
	public void PlayHologramMachineSound(){
		// Unguarded, so each call starts the hologram sound over.
		AudioSource_HologramSound.Play();
	}
	public void PlayHologramOpenSound(){
		if(!AudioSource_HologramOpen.isPlaying){
			AudioSource_HologramOpen.Play();
		}
	}
	public void StopHologramOpenSound(){
		if(AudioSource_HologramOpen.isPlaying){
			AudioSource_HologramOpen.Stop();
		}
	}
	public void PlayHologramCloseSound(){
		if(!AudioSource_HologramClose.isPlaying){
			AudioSource_HologramClose.Play();
		}
	}
	public void StopHologramCloseSound(){
		if(AudioSource_HologramClose.isPlaying){
			AudioSource_HologramClose.Stop();
		}
	}
	
	public void PlayVirtualExplosionSound(){
		AudioSource_VirtualExplosion.Play();
	}
	
	public void PlayPressedButtonSound(){
		AudioSource_PressedButtonSound.Play();
	}
	
	public void ResetAnnhilationBeamVolume(float volume){
		// AudioSource volume runs from 0 to 1; Start passes 0 to silence this source.
		AudioSource_AnnhilationBeamSound.volume = volume;
	}
}
