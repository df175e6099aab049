/*
 * Drives the main menu: the opening fade, the panel buttons that cross-fade between the menu and
 * the hologram panel, the hologram buttons that swap the model and its briefing, and the buttons
 * that load a level. The menu's state is read through its controller on the MenuController object.
 * Most tests wait four seconds first so the opening fade has finished.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	static MenuButtoncontroller Menu(Scene scene)
	{
		return scene.Get<MenuButtoncontroller>("MenuController");
	}

	[Fact]
	public void OpeningFadesTheTransitionAndShowsTheCurrentPanel()
	{
		// One second in, the transition is halfway faded and its collider blocks clicks; by four
		// seconds it is clear and the collider is off.
		Scene scene = new Scene("menu").Run("wait 1");
		UISprite transition = scene.Get<UISprite>("TransitionPanel");
		Assert.InRange(transition.alpha, 0.2f, 0.9f);
		Assert.True(transition.collider.enabled);
		scene.Run("wait 3");
		Assert.True(transition.alpha <= 0.01f);
		Assert.False(transition.collider.enabled);
		Assert.True(Menu(scene).soundControl.AudioSource_HologramSound.isPlaying);
		Assert.False(Menu(scene).soundControl.AudioSource_MainMenuMusic.isPlaying);
		Assert.True(scene.Get<UIPanel>("MenuButtonsPanel").alpha > 0.9f);
		Assert.Equal(0f, scene.Get<UIPanel>("HologramPanel").alpha);
		Assert.True(scene.Object("StartGame").collider.enabled);
		// The hologram panel starts hidden, so its Craft button cannot be clicked.
		Assert.False(scene.Object("Craft").collider.enabled);
	}

	[Fact]
	public void PanelButtonsCrossFadeAndShowTheirSelectedSprite()
	{
		// The clicked panel button shows the selected sprite and the others the deselected one at
		// once, while the panels take about three seconds to cross-fade and the camera moves near
		// (0, 2, -4).
		Scene scene = new Scene("menu").Run("wait 4", "click HologramMenu");
		Assert.Equal("buttonSelected", scene.Get<UISprite>("HologramMenu").spriteName);
		Assert.Equal("buttonDeselected", scene.Get<UISprite>("StartGame").spriteName);
		scene.Run("wait 3");
		Assert.True(scene.Get<UIPanel>("HologramPanel").alpha > 0.9f);
		Assert.True(scene.Get<UIPanel>("MenuButtonsPanel").alpha < 0.1f);
		Assert.True(Vector3.Distance(scene.Object("MainCamera").transform.position, new Vector3(0, 2, -4)) < 0.5f);
		// Start is ignored while the hologram panel is shown: the click is only logged and no
		// scene is queued.
		scene.Run("click StartGame");
		Assert.Contains("nothing was pressed: StartGame", scene.Output.ToString());
		Assert.Null(Engine.SceneToLoad);

		scene.Run("click MainMenu", "wait 3");
		Assert.Equal("buttonDeselected", scene.Get<UISprite>("HologramMenu").spriteName);
		Assert.True(scene.Get<UIPanel>("MenuButtonsPanel").alpha > 0.9f);
		Assert.False(scene.Object("Craft").collider.enabled);
	}

	[Fact]
	public void HologramButtonsSwapTheModelAndTypeItsBriefing()
	{
		Scene scene = new Scene("menu").Run("wait 4", "click HologramMenu", "wait 3");
		Assert.StartsWith("This is the city of metropolis", scene.Text("HologramInfo"));
		Hologramcontainer hologram = scene.Get<Hologramcontainer>("HologramGenerator");
		// Level is clicked one second after Craft while the model is still shrinking, and is
		// ignored, so Craft is the model that ends up shown.
		scene.Run("click Craft", "wait 1", "click Level");
		Assert.True(hologram.transform.localScale.x < 0.5f);
		Assert.Equal("Craft", Menu(scene).lastHologramShown);
		scene.Run("wait 6");
		Assert.True(scene.Object("HaunebuHologram").activeSelf);
		Assert.False(scene.Object("CityHologramPrefab").activeSelf);
		Assert.StartsWith(" This Is the Haunebu II", scene.Text("HologramInfo"));
		Assert.True(hologram.transform.localScale.x > 0.9f);
		// Clicking the button of the model already shown starts no change.
		scene.Run("click Craft");
		Assert.False(Menu(scene).ChangingHologram);
	}

	[Theory]
	[InlineData("StartGame", "metropolis", false)]
	[InlineData("Training", "TrainingFacility", true)]
	public void StartAndTrainingLoadTheirScene(string button, string scene, bool training)
	{
		Scene menu = new Scene("menu").Run("wait 4", "click " + button, "wait 0.1");
		// Each button loads its level, sets the training flag to match, and the menu controller is
		// gone from the new scene.
		Assert.Contains("loaded scene " + scene, menu.Output.ToString());
		Assert.Equal(training, Scene.Game.inTrainingMode);
		Assert.Null(menu.Object("MenuController"));
	}

	[Fact]
	public void CreditsOnlyLogs()
	{
		Scene scene = new Scene("menu").Run("wait 4", "click Credits", "wait 0.1");
		Assert.Contains("Pressed credits button!!!!", scene.Output.ToString());
		Assert.NotNull(scene.Object("MenuController"));
	}
}
