/*
 * Handles one NGUI menu button. Pressing it asks MenuButtoncontroller to deselect every button and
 * then swaps in its selected sprite, and releasing it runs the action for currentButton. Actions
 * either change the controller's menu state, start a hologram switch, or load a scene
 * asynchronously.
 */
using UnityEngine;

public class Menubutton : MonoBehaviour {
	
	public enum buttonTypes{
	MainMenu,
	StartGame,
	Training,
	HologramMenu,
	Credits,
	Hologram,
	None
	}
	
	public buttonTypes currentButton = buttonTypes.StartGame;
	public string hologramName = string.Empty;
	public string buttonSelectedImageName = string.Empty;
	public string buttonDeselectedImageName = string.Empty;
	public bool notHologramButton;
	
	public bool showMainMenuPanel = false;
	public bool showHologramPanel = false;
	
	public bool buttonSelected = false;
	
	public UISprite ButtonImage;
	public bool menuButton = false;
	public bool hologramButton = false;
	//-----------------------
	public MenuButtoncontroller menuController;
	
	void Start () {
	
	}

void OnPress(bool pressed){
	// A selected button ignores presses until DeselectButton clears buttonSelected.
	if(!buttonSelected){
		//Pushed button state as determined by untiy's NGUI code.
		if(pressed){
		menuController.DeselectButtons();
		ShowSelectedState();
		}
		else{
		SelectButton();
		}
	}
}
	
	public void SelectButton (){
		// Buttons marked notHologramButton never latch as selected, so they respond to every
		// press.
		if(notHologramButton == false){
		buttonSelected = true;
		}
		
	// Credits only logs, and None matches no case, so neither changes the menu state.
	switch(currentButton){
	case buttonTypes.MainMenu:
		menuController.MenuToReveal("MainMenu");
		break;
	case buttonTypes.StartGame:
		//Load the level board
		Application.LoadLevelAsync("metropolis");
		break;
	case buttonTypes.Training:
		//Load the training scene
		Debug.Log("Pressed training button!!!!");
		Application.LoadLevelAsync("TrainingFacility");
		break;
	case buttonTypes.HologramMenu:
		menuController.MenuToReveal("HologramMenu");
		break;
	case buttonTypes.Credits:
		Debug.Log("Pressed credits button!!!!");
		break;
	case buttonTypes.Hologram:
		//when pressed change to the input hologram.
		menuController.SwitchHolograms(hologramName);
		Debug.Log("Pressed hologram button for " + hologramName + " !!!!");
		break;
	}
	}
	
	
	public void ShowSelectedState(){
		ButtonImage.spriteName = buttonSelectedImageName;
	}
	public void DeselectButton(){
		// The controller calls this through SendMessage, and it resets both the latch and the
		// sprite.
		buttonSelected = false;
		ButtonImage.spriteName = buttonDeselectedImageName;
	}
}
