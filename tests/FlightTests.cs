/*
 * Tests what both levels share: the arrival, movement and turning, the four tools selected with
 * keys 1 to 4 and fired with Space, health and the loss of the ship. Landed waits the six seconds
 * of the arrival descent so the ship can be flown. Each test reads the ship's state through
 * Scene.Player, Scene.Game and Scene.Sound, and the tool tests follow the same cycle: fire, watch
 * the tool's bar or availability drop, then wait for the cooldown to make it available again.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// What both levels share: the ship, its four tools, its health and its loss.
/// </summary>
public class FlightTests
{
	static Scene Landed(string name = "metropolis")
	{
		return new Scene(name).Run("wait 6");
	}

	[Fact]
	public void ArrivalDescendsTypesTheStatusAndSwitchesToFlightSound()
	{
		// One tenth of a second in, the ship is still high above the city with the landing sound
		// playing; by six seconds it has reached its flight height and switched to the flight
		// loop.
		Scene scene = new Scene("metropolis").Run("wait 0.1");
		Transform height = scene.Object("UFOHeight").transform;
		Assert.True(height.localPosition.y > 60);
		Assert.True(Scene.Sound.AudioSource_UFOLandingSound.isPlaying);
		Assert.False(Scene.Sound.AudioSource_UFO_Flight_Clip.isPlaying);
		scene.Run("wait 6");
		Assert.Equal(2.71487f, height.localPosition.y);
		Assert.Equal("Ship Status : Entering atmosphere", scene.Text("ShipStatus"));
		Assert.False(Scene.Sound.AudioSource_UFOLandingSound.isPlaying);
		Assert.True(Scene.Sound.AudioSource_UFO_Flight_Clip.isPlaying);
		Assert.True(scene.Get<UISprite>("NoiseSprite1").alpha < 0.01f);
		// The two noise atlases scroll their textures in opposite directions along x.
		Assert.True(scene.Get<UIAtlas>("NoiseAtlas1").spriteMaterial.textureOffsets["_MainTex"].x > 0);
		Assert.True(scene.Get<UIAtlas>("NoiseAtlas2").spriteMaterial.textureOffsets["_MainTex"].x < 0);
	}

	[Fact]
	public void ArrowsMoveAndGlideToAStopWhileADTurn()
	{
		// One second of UpArrow moves the ship 3 to 4 units, it then glides a further 0.3 to 0.7
		// units in the next second and is at rest, to two decimals, by the second after that.
		Scene scene = Landed().Run("hold UpArrow 1");
		Transform saucer = scene.Object("FlyingSaucer").transform;
		float afterHold = saucer.position.z;
		Assert.InRange(afterHold, 3f, 4f);
		scene.Run("wait 1");
		Assert.InRange(saucer.position.z - afterHold, 0.3f, 0.7f);
		float stopped = saucer.position.z;
		scene.Run("wait 1");
		Assert.Equal(stopped, saucer.position.z, 2);
		scene.Run("hold RightArrow 1");
		Assert.True(saucer.position.x > 3f);
		scene.Run("hold A 1");
		// Turning runs at 60 degrees per second: one second of A brings the yaw to 300, and half a
		// second more at a fixed 30 frames per second brings it to 270, so the rate does not
		// depend on frame rate.
		Assert.Equal(300f, scene.Object("PlayerShip").transform.eulerAngles.y, 0);
		Assert.Same(saucer, Scene.Game.CurrentPlayerPosition);
		Time.captureFramerate = 30;
		scene.Run("hold A 0.5");
		Assert.Equal(270f, scene.Object("PlayerShip").transform.eulerAngles.y, 0);
	}

	[Fact]
	public void NumberKeysPickTheToolAndItsButton()
	{
		// A number key selects its tool and shows that tool's button pressed while the others show
		// released.
		Scene scene = Landed().Run("press Alpha3");
		Assert.Equal(GameController.shipTools.DeathSphere, Scene.Game.currentlySelectedTool);
		Assert.Equal("weapunButtonDownState", scene.Get<UISprite>("DeathSphereButton").spriteName);
		Assert.Equal("weapunButtonUpState", scene.Get<UISprite>("RapidFireButton").spriteName);
		scene.Run("press Alpha1");
		Assert.Equal("weapunButtonDownState", scene.Get<UISprite>("RapidFireButton").spriteName);
		Assert.Equal("weapunButtonUpState", scene.Get<UISprite>("DeathSphereButton").spriteName);
	}

	[Fact]
	public void CannonFiresAtItsRateDrainsItsBarAndHitsLeaveOneExplosion()
	{
		Scene scene = Landed();
		UIFilledSprite bar = scene.Get<UIFilledSprite>("RapidFireButton");
		// A single shot hits the building ahead and leaves one explosion; the building's health is
		// 2 after that hit.
		scene.Run("press Space", "wait 0.5");
		Assert.Equal(1, scene.Count("ProjectileExplosion(Clone)"));
		Assert.Equal(2, scene.Object("Building").GetComponent<CityBuilding>().buildingHealth);
		scene.Run("wait 2", "hold Space 0.5");
		// Half a second of firing drains the cannon bar to between 0.68 and 0.8.
		Assert.InRange(bar.fillAmount, 0.68f, 0.8f);
		scene.Run("hold Space 2");
		// Once the bar is empty the cannon is unavailable and its button drops to half alpha;
		// holding Space then fires nothing, so the last projectile is unchanged.
		Assert.False(Scene.Game.ProjectilesAvailable);
		Assert.Equal(0.5f, bar.alpha);
		GameObject lastShot = Scene.Player.projectile;
		scene.Run("wait 0.5", "hold Space 0.5");
		Assert.Same(lastShot, Scene.Player.projectile);
		scene.Run("wait 10");
		// Within ten seconds the bar has refilled and the button is fully opaque again.
		Assert.True(Scene.Game.ProjectilesAvailable);
		Assert.Equal(1f, bar.alpha);

		Scene slow = Landed();
		Time.captureFramerate = 30;
		slow.Run("press Space");
		Transform shot = Scene.Player.projectile.transform;
		float fired = shot.position.z;
		slow.Run("wait 0.1");
		// At a fixed 30 frames per second a shot covers flightSpeed times 0.1 in 0.1 seconds, to
		// two decimals.
		Assert.Equal(shot.GetComponent<RapidFireProjectile>().flightSpeed * 0.1f, shot.position.z - fired, 2);
	}

	[Fact]
	public void AbductionBeamLiftsAndCountsCreaturesThenCoolsDownWhenDrained()
	{
		// Two seconds of beam lift and abduct Human1, leaving one abduction particle, lowering the
		// camera focal point and using up part of the beam's measure.
		Scene scene = Landed().Run("press Alpha2", "hold Space 2");
		GameObject beam = Scene.Player.AbductionBeam;
		Assert.Equal("AbductionCylinder", beam.name);
		Assert.True(beam.collider.enabled);
		Assert.True(Scene.Player.PlayerCameraFocalPoint.localPosition.y < -0.5f);
		Assert.Equal(1, Scene.Game.collectedPeopleCount);
		Assert.Null(scene.Object("Human1"));
		Assert.Equal(1, scene.Count("AbductionParticle(Clone)"));
		Assert.True(Scene.Sound.AudioSource_AbductionComplete.isPlaying);
		Assert.True(Scene.Game.abductionBeamUsageMeasure < 1f);

		// Four more seconds drain the beam: it turns unavailable, its object is renamed to the
		// inactive cylinder and its button drops to half alpha until it is back six seconds later.
		scene.Run("hold Space 4");
		Assert.False(Scene.Game.AbductionBeamAvailable);
		Assert.Equal("InactiveAbductionCylinder", beam.name);
		Assert.Equal(0.5f, scene.Get<UISprite>("AbductionBeamButton").alpha);
		scene.Run("wait 6");
		Assert.True(Scene.Game.AbductionBeamAvailable);
	}

	[Fact]
	public void SpecimenCountsAreReportedInTheCityOnly()
	{
		Scene city = Landed().Run("send GameController increaseAlienCount", "send GameController increaseAlienCount",
			"send GameController increaseAlienCount", "send GameController increaseAlienCount", "send GameController increaseAlienCount", "wait 2");
		// Five aliens raise the mission status in the city within two seconds; in training the
		// same five are counted but the flag stays false.
		Assert.Equal("Mission Status : Retrieved 5 or more living specimen", city.Text("ShipStatus"));
		Scene training = new Scene("TrainingFacility").Run("send GameController increaseAlienCount", "send GameController increaseAlienCount",
			"send GameController increaseAlienCount", "send GameController increaseAlienCount", "send GameController increaseAlienCount");
		Assert.Equal(5, Scene.Game.collectedAlienCount);
		Assert.False(Scene.Game.abducted05specimen);
	}

	[Fact]
	public void ThermalBlastStartsOnCooldownGrowsToTwoAndCoolsDownAgain()
	{
		// The thermal blast is still unavailable at 4.5 seconds; it is first fired at six seconds.
		Scene scene = new Scene("metropolis").Run("wait 4.5");
		Assert.False(Scene.Game.DeathSphereAvailable);
		scene.Run("wait 1.5", "press Alpha3", "press Space", "wait 0.05");
		SphereCollider sphere = Scene.Player.deathSphereCollider;
		// 0.05 seconds after firing the sphere is growing and its particles play; half a second
		// later it is back to radius 0, and the tool returns five seconds after that.
		Assert.True(sphere.radius > 0);
		Assert.True(Scene.Player.deathSphereParticle.startSize > 0);
		Assert.True(Scene.Player.deathSphereParticle.isPlaying);
		Assert.False(Scene.Game.DeathSphereAvailable);
		scene.Run("wait 0.5");
		Assert.Equal(0f, sphere.radius);
		Assert.False(Scene.Player.deathSphereParticle.isPlaying);
		scene.Run("wait 5");
		Assert.True(Scene.Game.DeathSphereAvailable);
	}

	[Fact]
	public void AnnihilationBeamChargesForFiveSecondsThenClearsWhatItCovers()
	{
		// The beam is fired only after 11 seconds; four seconds of holding Space still show it
		// charging with all three buildings standing.
		Scene scene = new Scene("metropolis").Run("wait 11", "press Alpha4", "hold Space 4");
		Assert.True(Scene.Game.annhilationBeamCharging);
		Assert.True(Scene.Sound.AudioSource_AnnhilationBeamCharging_Clip.isPlaying);
		Assert.Equal(3, scene.Count("Building"));
		// A further 1.2 seconds, just over five in all, fire the beam: every building is gone, the
		// hammer and bomb sounds play and the charging loop is muted to volume 0.
		scene.Run("hold Space 1.2");
		Assert.Equal(0, scene.Count("Building"));
		Assert.Equal(3, Scene.Game.DestroyedBuildingCount);
		Assert.False(Scene.Game.AnnhilationBeamAvailable);
		Assert.Equal(1, scene.Count("AnnhilationBeamParticle(Clone)"));
		Assert.True(Scene.Sound.AudioSource_AnnhilationBeamBlowingTheBomb_Clip.isPlaying);
		Assert.True(Scene.Sound.AudioSource_AnnhilationBeamDroppingTheHammer_Clip.isPlaying);
		Assert.Equal(0f, Scene.Sound.AudioSource_AnnhilationBeamSound.volume);
		scene.Run("wait 2");
		Assert.Equal("Mission Status : 5% of city destroyed", scene.Text("ShipStatus"));
		Assert.False(Scene.Player.annhilationBeam.enabled);
		Assert.False(Scene.Sound.AudioSource_AnnhilationBeamDroppingTheHammer_Clip.isPlaying);
		// Ten seconds after firing the beam is available again.
		scene.Run("wait 10");
		Assert.True(Scene.Game.AnnhilationBeamAvailable);
	}

	[Fact]
	public void HealthEasesToTheNewValueAndColoursTheLabel()
	{
		// After 40 damage the label eases from 100 toward 60, so after 0.2 seconds it reads
		// something between 61 and 99.
		Scene scene = new Scene("metropolis").Run("send PlayerShip DamageUFO 40", "wait 0.2");
		UILabel health = scene.Get<UILabel>("PlayerHealth");
		Assert.InRange(int.Parse(health.text.TrimEnd('%')), 61, 99);
		scene.Run("wait 3");
		Assert.Equal("60%", health.text);
		// At 60 the label turns orange, and at 20, after a second hit of 40, red.
		Assert.True(health.color == Scene.Game.healthOrange);
		scene.Run("send PlayerShip DamageUFO 40", "wait 3");
		Assert.Equal("20%", health.text);
		Assert.True(health.color == Color.red);
		// Restoring 500 stops at 100%.
		scene.Run("send PlayerShip RestoreufoHealth 500", "wait 4");
		Assert.Equal("100%", health.text);
	}

	[Fact]
	public void ALostShipIsReplacedFromThePrefabBehindABlackScreen()
	{
		// Damage of 100 destroys the ship: the screen goes black and the helicopters are removed.
		Scene scene = Landed().Run("send PlayerShip DamageUFO 100", "wait 4");
		Assert.True(Scene.Game.PlayerShipDestroyed);
		Assert.True(scene.Get<UITexture>("TransitionTexture").alpha > 0.9f);
		Assert.Equal(0, scene.Count("helicopter"));
		// Three seconds later the old ship is gone, and a clone from the prefab stands at the
		// respawn point as the current ship.
		scene.Run("wait 3");
		Assert.Null(scene.Object("PlayerShip"));
		GameObject ship = scene.Object("PlayerShip(Clone)");
		Assert.Same(ship, Scene.Game.currentPlayerShip);
		Assert.Equal(Scene.Game.respawnPoint, ship.transform.position);
		Assert.False(Scene.Game.PlayerShipDestroyed);
		// The black screen has faded out three seconds after that.
		scene.Run("wait 3");
		Assert.True(scene.Get<UITexture>("TransitionTexture").alpha < 0.01f);
	}
}
