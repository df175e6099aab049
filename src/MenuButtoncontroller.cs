/*
 * Drives the main menu and hologram menu scene: it fades in from a transition panel, steers the
 * camera toward the hologram generator, and cross-fades two NGUI panels according to currentState.
 * Buttons call MenuToReveal or SwitchHolograms. SwitchHolograms starts a timed coroutine that
 * closes the Hologramcontainer, swaps its element and reopens it, with sounds from
 * SoundController. Update does all the fading and camera movement each frame, while the other
 * methods only change the flags and state that Update reads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MenuButtoncontroller : MonoBehaviour {
	public SoundController soundControl;
	
	public Camera MainCamera;
	public float CameraShiftTime ;
	public float cameraRotateTime;
	public GameObject cameraFocusObject;
	
	public UISprite transitionPanel;
	public float introTransitionTime;
	public bool fadeIntoMainMenu;
	public bool moveCameratowardsHologramGenerator;
	public Vector3 CameraFinalViewingPosition = new Vector3(0,0,0);
	
	public Vector3 cameraFinalviewRotation = new Vector3(0,0,0);
	public Vector3 CameraFocusObjectfinalPosition = new Vector3(0,0,0);
	//--------------------------------------
	
	public bool ChangingHologram;
	public bool showMainMenu;
	public bool showHoloGramsmenu;
	public bool initialhologramDescriptionDisplayed= false;
	//Changing menu states
	public menuStates currentState = menuStates.HologramMenu;
	public enum menuStates{
    MainMenu,
	HologramMenu,
	}
	
	//Canvases and buttons
	//--------Canvases
	public UIPanel HologramPanel;
	public UIPanel menuButtonsPanel;
	
	//--------Menubuttons
	public GameObject[] menubuttons = new GameObject[4];
	//--------
	public GameObject[] hologramMenubuttons = new GameObject[6];
	//--------
	public string menuToDisplay = string.Empty;
	public string hologramToDisplay = string.Empty;
	
	//Type writer class for displaying hologram text.
	public string lastHologramShown = string.Empty;
	public float HologrammenuTransitionTimes = 1f;
	public float menuAlphaFadeRate = 0.025f;
	public TypewriterEffect typeWriterClass;
	public Hologramcontainer hologramclass;
	
	
		void Start(){
	soundControl.PlayMainMenumusic();
	soundControl.PlayHologramMachineSound();
	fadeIntoMainMenu = true;
		}
	
	
	void Update(){
	// The camera re-aims at the focus object every frame, so moving that object in the lerp below
	// pans the view.
	if(cameraFocusObject != null){
		MainCamera.transform.LookAt(cameraFocusObject.transform);
	}
	if(moveCameratowardsHologramGenerator){
	// Both lerps close a deltaTime-scaled fraction of the remaining distance, so the camera and
	// focus object approach their targets ever more slowly; at CameraShiftTime 2 and 0.02 s frames
	// the camera covers 4% of the gap per frame.
	MainCamera.transform.position = new Vector3(Mathf.Lerp(MainCamera.transform.position.x, CameraFinalViewingPosition.x,  Time.deltaTime * CameraShiftTime),
   Mathf.Lerp(MainCamera.transform.position.y, CameraFinalViewingPosition.y,  Time.deltaTime * CameraShiftTime),
   Mathf.Lerp(MainCamera.transform.position.z, CameraFinalViewingPosition.z,  Time.deltaTime * CameraShiftTime));
	cameraFocusObject.transform.position = new Vector3(Mathf.Lerp(cameraFocusObject.transform.position.x, CameraFocusObjectfinalPosition.x,  Time.deltaTime*cameraRotateTime),
   Mathf.Lerp(cameraFocusObject.transform.position.y, CameraFocusObjectfinalPosition.y,  Time.deltaTime*cameraRotateTime),
   Mathf.Lerp(cameraFocusObject.transform.position.z, CameraFocusObjectfinalPosition.z,  Time.deltaTime*cameraRotateTime));
	}
	
	if(fadeIntoMainMenu){
		// Alpha eases toward 0, and the fade ends once it is 0.01 or less, because the lerp alone
		// would never reach exactly 0.
		if(transitionPanel.alpha > 0.01f){
			transitionPanel.alpha = Mathf.Lerp(transitionPanel.alpha, 0, introTransitionTime * Time.deltaTime);
			//begin disabling the transition panel so that it can no longer interfere with the other elements in the scene
		if(transitionPanel.alpha < 0.2f && transitionPanel.collider.enabled){
			transitionPanel.collider.enabled = false;
		}
		}
		else{ fadeIntoMainMenu = false;}
	}
	
		// Cross-fade rule: the panel being left fades out first, and the other starts fading in
		// only once the departing one is at 0.1 alpha or less.
		if(currentState ==  menuStates.MainMenu){
			HologramPanel.alpha  = Mathf.Clamp01(Mathf.Lerp(HologramPanel.alpha, 0, menuAlphaFadeRate * Time.deltaTime));
			// This runs every frame in this state, and because it also sends DeselectButton, the
			// hologram buttons are deselected each frame it runs.
			ActivateDeactivateHologramButtonColliders(false);
		}
		
		if(currentState ==  menuStates.MainMenu && HologramPanel.alpha <= 0.1f){
			menuButtonsPanel.alpha   =  Mathf.Clamp01(Mathf.Lerp(menuButtonsPanel.alpha, 1, menuAlphaFadeRate*Time.deltaTime));
			
			ActivateDeactivateMainMenuButtonColliders(true);
			//initial output time for the teleport
			OutPutTime();
		}
		
		if(currentState ==  menuStates.HologramMenu){
			moveCameratowardsHologramGenerator = true;
			menuButtonsPanel.alpha   =  Mathf.Clamp01(Mathf.Lerp(menuButtonsPanel.alpha, 0, menuAlphaFadeRate*Time.deltaTime));
			ActivateDeactivateMainMenuButtonColliders(false);
		}
		
		if(currentState ==  menuStates.HologramMenu && menuButtonsPanel.alpha <= 0.1f){
			HologramPanel.alpha = Mathf.Clamp01(Mathf.Lerp(HologramPanel.alpha, 1, menuAlphaFadeRate * Time.deltaTime));
			
			OutPutTime();
			ActivateDeactivateHologramButtonColliders(true);
			
			// The flag makes the typewriter reset only the first time the hologram panel becomes
			// visible.
			if(HologramPanel.alpha >= 0.01f && initialhologramDescriptionDisplayed == false){
			initialhologramDescriptionDisplayed = true;
			typeWriterClass.ResetTypeWriteEffect();
			}
		}
	}
	
	/// <summary>
	/// Only the strings MainMenu and HologramMenu change state; any other value is just stored in
	/// menuToDisplay.
	/// </summary>
	public void MenuToReveal(string MenuToShow){
	menuToDisplay = MenuToShow;
	
	if(MenuToShow == "HologramMenu"){
		currentState = menuStates.HologramMenu;
	}
	
	if(MenuToShow == "MainMenu"){
		currentState = menuStates.MainMenu;
	}
	}
	public void OutPutTime(){
		
	}
	
	public void DeselectButtons(){
	for (int i=0; i < menubuttons.Length; i++) {
		// SendMessage needs a DeselectButton receiver on each button, and by default Unity logs an
		// error when there is none.
		menubuttons[i].SendMessage("DeselectButton");
      }
	for (int i=0; i < hologramMenubuttons.Length; i++) {
		hologramMenubuttons[i].SendMessage("DeselectButton");
      }
	}
	
	public void RevealMainMenu(bool showmenu){
	showMainMenu = showmenu;
	}
	
	public void RevealHologramMenu(bool showmenu){
	showHoloGramsmenu = showmenu;
	}
	public void changeToMainMenu(){
		currentState = menuStates.MainMenu;
		
	}
	public void changeToHologramMenu(){
	currentState = menuStates.HologramMenu;
	}
	
	public void ActivateDeactivateMainMenuButtonColliders(bool collidersStatus){
	for (int i=0; i < menubuttons.Length; i++) {
		 menubuttons[i].gameObject.collider.enabled = collidersStatus;
      }
	}
	
	public void ActivateDeactivateHologramButtonColliders(bool collidersStatus){
	for (int i=0; i < hologramMenubuttons.Length; i++) {
		//deselect button
		hologramMenubuttons[i].SendMessage("DeselectButton");
		hologramMenubuttons[i].gameObject.collider.enabled = collidersStatus;
      }
	}
	
	public void beginHologramTransition(){
		// ChangingHologram stays set until the transition coroutine finishes, so only one
		// transition runs at a time.
		if(!ChangingHologram){
		ChangingHologram = true;
		StartCoroutine(HologramMenuTransitionProcess());
		}
	}
	
	
	/// <summary>
	/// With T as HologrammenuTransitionTimes, the hologram closes at 0, its element is swapped at
	/// 2T, it reopens at 3T, and switching unlocks at 5T; at T = 1 that is 2, 3 and 5 seconds.
	/// </summary>
	IEnumerator HologramMenuTransitionProcess(){
		ChangingHologram = true;
		hologramclass.switchingHologram = true;
		soundControl.PlayHologramCloseSound();
		yield return new WaitForSeconds(HologrammenuTransitionTimes);
		yield return new WaitForSeconds(HologrammenuTransitionTimes);
		hologramclass.DeactivateElements();
		// lastHologramShown is read here, after the waits, so it already holds the name that
		// SwitchHolograms assigns just after starting this coroutine.
		hologramclass.RenderHologramObject(lastHologramShown);
		yield return new WaitForSeconds(HologrammenuTransitionTimes);
		hologramclass.switchingHologram = false;
		soundControl.StopHologramCloseSound();
		soundControl.PlayHologramOpenSound();
		yield return new WaitForSeconds(HologrammenuTransitionTimes);
		yield return new WaitForSeconds(HologrammenuTransitionTimes);
		ChangingHologram = false;
		soundControl.StopHologramCloseSound();
		
	}
	
	public void SwitchHolograms(string HologramName){
		Debug.Log("hologram name = " + HologramName);
	//only change if you select a different hologram and the hologram is not currently changing
	if(HologramName != lastHologramShown && !ChangingHologram){
		switch(HologramName){
	case "Craft":
			beginHologramTransition();
			lastHologramShown = HologramName;
			break;
	case "Level":
			beginHologramTransition();
			lastHologramShown = HologramName;
			break;
	case "Enemies":
			beginHologramTransition();
			lastHologramShown = HologramName;
		break;
	case "Resources":
			beginHologramTransition();
		lastHologramShown = HologramName;
		break;
	}
	}
	}
}
