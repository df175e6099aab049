/*
 * Builds a scene entirely in code. Build picks Menu or a Level by name, and an unknown name throws
 * ArgumentException for the caller to report. Every object comes from Make, which parents it and
 * places it locally; components are then added and wired to each other's public fields. The static
 * hud root is reset by Menu and by Level before any Label or Panel is made, because both attach to
 * it. Prefabs come from Engine.NewPrefab and are only instantiated later by the game's scripts,
 * except the player's ship, which Level instantiates at once.
 */
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds each scene in code as its scene file would lay it out: objects named as the scripts
/// look them up, the game's scripts on them and their public fields set. Art is left blank.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// A row name and a column name join into a node name such as "B2"; row index i runs
	/// north-south and column index j east-west.
	/// </summary>
	public static readonly string[] NorthSouthNames = { "A", "B", "C" };
	public static readonly string[] EastWestNames = { "1", "2", "3" };
	/// <summary>
	/// Node (i, j) sits at x = j * 4 and z = -i * 4, so C3 is at (8, 0, -8).
	/// </summary>
	const float NodeSpacing = 4f;
	/// <summary>The interface's root, far below the world so that its colliders touch nothing there.</summary>
	static Transform hud;

	public static void Build(string scene)
	{
		// Scene names are matched case-sensitively, so "trainingfacility" is rejected.
		switch (scene)
		{
		case "menu":
			Menu();
			break;
		case "metropolis":
			Level(false);
			break;
		case "TrainingFacility":
			Level(true);
			break;
		default:
			throw new ArgumentException("unknown scene " + scene);
		}
	}

	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject gameObject = new GameObject(name);
		// The parent is set before the position, so x, y and z are relative to the parent; with no
		// parent they place the object in the world.
		gameObject.transform.parent = parent;
		gameObject.transform.localPosition = new Vector3(x, y, z);
		return gameObject;
	}

	/// <summary>
	/// The generic form returns the added component instead of the object; callers reach the object
	/// through its gameObject.
	/// </summary>
	static T Make<T>(string name, Transform parent = null, float x = 0, float y = 0, float z = 0) where T : Component, new()
	{
		return Make(name, parent, x, y, z).AddComponent<T>();
	}

	static UILabel Label(string name, string text, Transform parent = null)
	{
		// A label without a parent goes under hud, so this needs Menu or Level to have set hud
		// first.
		UILabel label = Make<UILabel>(name, parent ?? hud);
		label.text = text;
		return label;
	}

	static UIPanel Panel(string name, float alpha)
	{
		// Panels always hang under hud; their alpha is clamped to 0–1 by UIPanel.
		UIPanel panel = Make<UIPanel>(name, hud);
		panel.alpha = alpha;
		return panel;
	}

	static ParticleSystem Particle(string name, Transform parent, bool loop = true)
	{
		ParticleSystem particle = Make<ParticleSystem>(name, parent);
		// Looping is the default; only the annihilation blast's Explosion and SmokeDust pass
		// false.
		particle.loop = loop;
		return particle;
	}

	/// <summary>
	/// A prefab that plays its particles once and then removes itself.
	/// </summary>
	static GameObject EffectPrefab(string name, float lifetime)
	{
		GameObject prefab = Engine.NewPrefab(name);
		ParticleSystem particle = prefab.AddComponent<ParticleSystem>();
		particle.playOnAwake = true;
		// One lifetime feeds both the particle's duration and TimedSuicide, so with 1 the effect
		// stops playing as the object's timer runs out; playOnAwake starts each instance as it
		// wakes.
		particle.duration = lifetime;
		prefab.AddComponent<TimedSuicide>().timeTilDeath = lifetime;
		return prefab;
	}

	static BoxCollider Box(GameObject gameObject, float x, float y, float z)
	{
		BoxCollider box = gameObject.AddComponent<BoxCollider>();
		// Size is full extents; bounds use half of it, so 3 × 0.4 × 3 reaches 1.5, 0.2 and 1.5
		// from the centre.
		box.size = new Vector3(x, y, z);
		return box;
	}

	/// <summary>
	/// The SoundController with an AudioSource for each of its fields.
	/// </summary>
	static SoundController Sounds()
	{
		SoundController sounds = Make<SoundController>("SoundController");
		// Every public AudioSource field gets its own source on the SoundController's object;
		// fields of other types are left alone.
		foreach (FieldInfo field in typeof(SoundController).GetFields())
			if (field.FieldType == typeof(AudioSource))
				field.SetValue(sounds, sounds.gameObject.AddComponent<AudioSource>());
		return sounds;
	}

	static void Menu()
	{
		SoundController sounds = Sounds();
		// The menu resets hud before making any panel or label.
		hud = Make("UIRoot", null, 0, -1000, 0).transform;
		Camera camera = Make<Camera>("MainCamera", null, 0, 1, -10);
		GameObject focus = Make("CameraFocus", null, 0, 1, 0);
		UISprite transition = Make<UISprite>("TransitionPanel", hud);
		// The transition sprite gets a default 1-unit box collider.
		transition.gameObject.AddComponent<BoxCollider>();
		// Both menu panels start fully transparent.
		UIPanel mainPanel = Panel("MenuButtonsPanel", 0);
		UIPanel hologramPanel = Panel("HologramPanel", 0);

		UILabel infoLabel = Label("HologramInfo", string.Empty);
		// The typewriter sits on the label's own object because it writes into the UILabel it
		// finds there.
		TypewriterEffect typewriter = infoLabel.gameObject.AddComponent<TypewriterEffect>();
		HologramInfoContainer info = infoLabel.gameObject.AddComponent<HologramInfoContainer>();
		info.typeWriterClass = typewriter;

		Hologramcontainer hologram = Make<Hologramcontainer>("HologramGenerator");
		string[] hologramNames = { "CityHologramPrefab", "HaunebuHologram", "Hologram_Helicopters_Transport", "ResourcesHologramPrefab" };
		// The four hologram objects are children of the generator, in this order.
		hologram.hologramObjects = Array.ConvertAll(hologramNames, n => Make(n, hologram.transform));
		hologram.minTargetScale = 0.1f;
		hologram.scaleTime = 2f;
		hologram.defaultrotationSpeed = 10f;
		hologram.maxRotationSpeed = 90f;
		hologram.rotationTime = 60f;
		hologram.infotypeClass = info;

		MenuButtoncontroller menu = Make<MenuButtoncontroller>("MenuController");
		menu.soundControl = sounds;
		menu.MainCamera = camera;
		menu.CameraShiftTime = 1f;
		menu.cameraRotateTime = 1f;
		menu.cameraFocusObject = focus;
		menu.transitionPanel = transition;
		menu.introTransitionTime = 1.5f;
		menu.CameraFinalViewingPosition = new Vector3(0, 2, -4);
		menu.CameraFocusObjectfinalPosition = new Vector3(0, 1.5f, 0);
		// The menu starts in its MainMenu state.
		menu.currentState = MenuButtoncontroller.menuStates.MainMenu;
		menu.HologramPanel = hologramPanel;
		menu.menuButtonsPanel = mainPanel;
		menu.menuAlphaFadeRate = 3f;
		menu.typeWriterClass = typewriter;
		menu.hologramclass = hologram;
		menu.menubuttons = new[] {
			Button(menu, mainPanel, "StartGame", Menubutton.buttonTypes.StartGame),
			Button(menu, mainPanel, "Training", Menubutton.buttonTypes.Training),
			Button(menu, mainPanel, "HologramMenu", Menubutton.buttonTypes.HologramMenu),
			Button(menu, mainPanel, "Credits", Menubutton.buttonTypes.Credits),
		};
		// The hologram panel's last button returns to the main menu, so it is of type MainMenu,
		// not Hologram.
		menu.hologramMenubuttons = new[] {
			Button(menu, hologramPanel, "Craft", Menubutton.buttonTypes.Hologram),
			Button(menu, hologramPanel, "Level", Menubutton.buttonTypes.Hologram),
			Button(menu, hologramPanel, "Enemies", Menubutton.buttonTypes.Hologram),
			Button(menu, hologramPanel, "Resources", Menubutton.buttonTypes.Hologram),
			Button(menu, hologramPanel, "MainMenu", Menubutton.buttonTypes.MainMenu),
		};
	}

	/// <summary>
	/// A menu button with its collider and sprite; hologram buttons are named after their hologram.
	/// </summary>
	static GameObject Button(MenuButtoncontroller menu, UIPanel panel, string name, Menubutton.buttonTypes type)
	{
		GameObject gameObject = Make(name, panel.transform);
		// A default box collider lets Game's click command press the button.
		gameObject.AddComponent<BoxCollider>();
		Menubutton button = gameObject.AddComponent<Menubutton>();
		button.ButtonImage = gameObject.AddComponent<UISprite>();
		button.currentButton = type;
		button.menuController = menu;
		// The three flags all follow the type: "MainMenu" here gets hologramButton false,
		// menuButton and notHologramButton true, and an empty hologramName.
		button.hologramButton = type == Menubutton.buttonTypes.Hologram;
		button.menuButton = !button.hologramButton;
		button.notHologramButton = !button.hologramButton;
		button.hologramName = button.hologramButton ? name : string.Empty;
		button.buttonSelectedImageName = "buttonSelected";
		button.buttonDeselectedImageName = "buttonDeselected";
		// Each button starts showing its deselected sprite name.
		button.ButtonImage.spriteName = button.buttonDeselectedImageName;
		return gameObject;
	}

	/// <summary>
	/// What metropolis and TrainingFacility share: the HUD, the GameController and the player's
	/// ship made from its prefab.
	/// </summary>
	static void Level(bool training)
	{
		SoundController sounds = Sounds();
		// Each level gets a new hud root, placed like the menu's.
		hud = Make("UIRoot", null, 0, -1000, 0).transform;
		GameController game = Make<GameController>("GameController");
		game.soundControl = sounds;
		game.inTrainingMode = training;

		// The HUD labels start at full health, five minutes, no damage and an empty status line.
		game.PlayerHealth = Label("PlayerHealth", "100%");
		game.timerTextLabel = Label("Timer", "5:00");
		game.PropertyDamageCountLabel = Label("PropertyDamage", "0");
		game.StatusUpdateLabel = Label("ShipStatus", string.Empty);
		// Status text types into the ShipStatus label through this typewriter.
		game.typeWriterEffectClass = game.StatusUpdateLabel.gameObject.AddComponent<TypewriterEffect>();
		// The four cooldown buttons are filled sprites, whose fill is kept between 0 and 1 and is
		// printed by Show.
		game.projectilescoolDownbutton = Make<UIFilledSprite>("RapidFireButton", hud);
		game.abductionBeamCoolDownbutton = Make<UIFilledSprite>("AbductionBeamButton", hud);
		game.deathsphereCoolDownButton = Make<UIFilledSprite>("DeathSphereButton", hud);
		game.annhilationbeamCoolDownButton = Make<UIFilledSprite>("AnnhilationBeamButton", hud);
		game.transitionPanel = Make<UITexture>("TransitionTexture", hud);

		game.endGamePanel = Panel("EndGamePanel", 0);
		// The end-of-game labels hang under the end panel, not directly under hud.
		game.endgameAbductionCountLabel = Label("EndAbductions", string.Empty, game.endGamePanel.transform);
		game.endgamePropertyDamageCountLabel = Label("EndPropertyDamage", string.Empty, game.endGamePanel.transform);
		game.endGameFinalScoreslabel = Label("EndFinalScore", string.Empty, game.endGamePanel.transform);
		game.highScoresPanel = Panel("HighScoresPanel", 0);
		Transform rows = game.highScoresPanel.transform;
		game.NamesLabels = new UILabel[5];
		game.AbductionsLabels = new UILabel[5];
		game.PropertyDamageLabels = new UILabel[5];
		game.FinalScoresLabels = new UILabel[5];
		game.inputFieldBlockers = new BoxCollider[5];
		// Five score rows, each with four labels and a name blocker, suffixed 0 to 4: row 4 holds
		// "Name4" through "Score4" and "NameBlocker4".
		for (int i = 0; i < 5; i++)
		{
			game.NamesLabels[i] = Label("Name" + i, string.Empty, rows);
			game.AbductionsLabels[i] = Label("Abductions" + i, string.Empty, rows);
			game.PropertyDamageLabels[i] = Label("Damage" + i, string.Empty, rows);
			game.FinalScoresLabels[i] = Label("Score" + i, string.Empty, rows);
			game.inputFieldBlockers[i] = Make<BoxCollider>("NameBlocker" + i, rows);
		}
		// The saved arrays have six slots against five display rows.
		game.savedplayerNames = new string[6];
		game.savedabductionCount = new int[6];
		game.savedpropertyDamageCount = new int[6];
		game.savedScoreCount = new int[6];
		game.savedHighScoreTextLabel = Label("SavedHighScore", "High score saved");
		// Setting a widget's alpha sets its colour's alpha, so the saved-score note starts fully
		// transparent.
		game.savedHighScoreTextLabel.alpha = 0;
		HighScoresPanelbutton scoresButton = Make<HighScoresPanelbutton>("HighScoresButton", hud);
		// The scores button gets a collider so it can be clicked.
		scoresButton.gameObject.AddComponent<BoxCollider>();
		scoresButton.gameControllerInstance = game;

		NoisyIntro noise = Make<NoisyIntro>("NoisyIntro", hud);
		noise.NoisePanel1 = Make<UITexture>("NoisePanel1", hud);
		noise.NoisePanel2 = Make<UITexture>("NoisePanel2", hud);
		noise.NoiseSprite1 = Make<UISprite>("NoiseSprite1", hud);
		noise.NoiseSprite2 = Make<UISprite>("NoiseSprite2", hud);
		// Each noise sprite gets its own atlas, each with a fresh material.
		noise.NoiseSprite1.atlas = Make<UIAtlas>("NoiseAtlas1", hud);
		noise.NoiseSprite2.atlas = Make<UIAtlas>("NoiseAtlas2", hud);
		noise.NoiseSprite1.atlas.spriteMaterial = new Material();
		noise.NoiseSprite2.atlas.spriteMaterial = new Material();
		noise.noisePanelMoveSpeed = 0.05f;
		noise.fadeTime = 2f;

		game.transitionSpeed = 2f;
		game.tallySpeed = 2f;
		game.propertyDamageCounterSpeed = 2f;
		game.abductionBeamUsageMeasure = 1f;
		game.abductionBeamCoolDownRechargeRate = 0.5f;
		game.AbductionBeamCooldownTime = 5f;
		game.DeathSphereCooldDownTime = 5f;
		game.annhilationBeamCoolDownTime = 10f;
		// The annihilation beam's colour runs from opaque white to opaque red.
		game.annhilationBeamStartColor = new Color(1, 1, 1, 1);
		game.annhilationBeamFinishColor = new Color(1, 0, 0, 1);
		game.beamColorChangeTime = 1f;
		game.healthOrange = new Color(1, 0.5f, 0);
		game.healthRed = Color.red;
		// The same name arrays that City uses to name its nodes.
		game.NorthSouthNodeListQuadNames = NorthSouthNames;
		game.EastWestNodeListQuadNames = EastWestNames;
		// Spawn points start empty; City replaces them with two helicopter points.
		game.spawnPoints = new SpawnPoints[0];

		// The fireball is built by hand rather than by EffectPrefab, so it gets no TimedSuicide;
		// it plays a 2-second particle and carries fireballparticle.
		GameObject fireball = Engine.NewPrefab("Fireball");
		ParticleSystem fire = fireball.AddComponent<ParticleSystem>();
		fire.playOnAwake = true;
		fire.duration = 2f;
		fireball.AddComponent<fireballparticle>();
		game.fireballParticle = fireball;
		// One abduction effect prefab is shared by every creature and, in training, by the
		// training sphere.
		GameObject abductionParticle = EffectPrefab("AbductionParticle", 1f);

		game.PlayerShipPrefab = ShipPrefab();
		// The live ship is a copy of the prefab placed at the controller's respawnPoint, then
		// renamed so commands can address it as PlayerShip.
		game.currentPlayerShip = (GameObject)UnityEngine.Object.Instantiate(game.PlayerShipPrefab, game.respawnPoint, Quaternion.identity);
		game.currentPlayerShip.name = "PlayerShip";

		// Only the level contents differ between the two scenes.
		if (training)
			TrainingRoom(game, abductionParticle);
		else
			City(game, abductionParticle);
	}

	/// <summary>
	/// The saucer sits on UFOHeight; the collider a rising creature reaches hangs below it, out of
	/// the way of the shots, which leave from the saucer's centre.
	/// </summary>
	static GameObject ShipPrefab()
	{
		// A 1-second explosion effect for the projectile prefab.
		GameObject explosion = EffectPrefab("ProjectileExplosion", 1f);
		GameObject projectilePrefab = Engine.NewPrefab("RapidFireProjectile");
		RapidFireProjectile projectile = projectilePrefab.AddComponent<RapidFireProjectile>();
		projectile.flightSpeed = 30f;
		projectile.ExplosionPrefab = explosion;
		// Each shot carries a 0.3-unit box and removes itself after 3 seconds.
		Box(projectilePrefab, 0.3f, 0.3f, 0.3f);
		projectilePrefab.AddComponent<TimedSuicide>().timeTilDeath = 3f;

		GameObject ship = Engine.NewPrefab("PlayerShip");
		PlayerController player = ship.AddComponent<PlayerController>();
		player.playerhealthchangeSpeed = 3f;
		player.MovementSpeed = 4f;
		player.delayInRateOffire = 0.25f;
		player.deathSphereTransitionSpeed = 2f;
		player.deathSphereParticleRadiusMultiplier = 0.5f;
		player.RapidFireProjectile = projectilePrefab;
		player.PlayerCameraFocalPoint = Make("CameraFocalPoint", ship.transform).transform;
		// Everything on the saucer hangs from this height point, 2.71487 above the ship's root.
		player.PlayerUFOHeight = Make("UFOHeight", ship.transform, 0, 2.71487f, 0).transform;
		Transform height = player.PlayerUFOHeight;
		player.ufoObject = Make("FlyingSaucer", height);
		player.ufoObject.AddComponent<Renderer>();
		player.ufoObject.AddComponent<convertufolocaltoglobal>();
		// The box centre is 0.6 below the height point: 2.71487 - 0.6 = 2.11487, so the box spans
		// about 1.91 to 2.31 above the root, with no rotation or scale.
		Box(Make("FlyingSaucerPosition", height, 0, -0.6f, 0), 3f, 0.4f, 3f);

		// The abduction capsule starts disabled and as a trigger.
		player.AbductionBeam = Make("InactiveAbductionCylinder", height, 0, -1.4f, 0);
		CapsuleCollider beam = player.AbductionBeam.AddComponent<CapsuleCollider>();
		beam.isTrigger = true;
		beam.radius = 1.5f;
		// Radius 1.5 and height 2.8 give a half-height of 1.4. Centred 1.4 below the height point,
		// the capsule spans from that point down to 2.71487 - 2.8 ≈ -0.085, about the root's
		// level.
		beam.height = 2.8f;
		beam.enabled = false;
		player.AbductionBeamParticle = Particle("AbductionBeamParticle", player.AbductionBeam.transform);
		// The beam's particle object starts inactive.
		player.AbductionBeamParticle.gameObject.SetActive(false);

		player.deathSphereCollider = Make<SphereCollider>("DeathSphere", height);
		player.deathSphereCollider.isTrigger = true;
		// Radius 0 gives the death sphere a zero-size box, so it touches nothing until the radius
		// is raised.
		player.deathSphereCollider.radius = 0;
		player.deathSphereParticle = Particle("DeathSphereParticle", player.deathSphereCollider.transform);
		player.deathSphereSmokeParticle = Particle("DeathSphereSmoke", player.deathSphereCollider.transform);

		player.annhilationBeam = Make<CapsuleCollider>("AnnhilationBeam", height, 0, -1.35f, 0);
		player.annhilationBeam.isTrigger = true;
		// The radius is more than half the height, so the bounds are a 16-unit cube. Centred at
		// 2.71487 - 1.35 ≈ 1.36, it spans about -6.64 to 9.36 in y.
		player.annhilationBeam.radius = 8f;
		player.annhilationBeam.height = 6f;
		player.annhilationBeam.enabled = false;
		player.annhilationBeamChargeParticle = Particle("AnnhilationChargeParticle", player.annhilationBeam.transform);
		// AnnhilationBeam enables the collider on its own object, which is this capsule, for
		// beamDuration seconds.
		AnnhilationBeam hammer = player.annhilationBeam.gameObject.AddComponent<AnnhilationBeam>();
		// Damage 100 against a CityBuilding's default health of 3 destroys it in one hit, adding
		// its 500 cost once.
		hammer.beamDamage = 100;
		hammer.annhilationBeamParticle = EffectPrefab("AnnhilationBeamParticle", 3f);
		annhilationBeamParticlePrefab blast = hammer.annhilationBeamParticle.AddComponent<annhilationBeamParticlePrefab>();
		// The blast's explosion and smoke children play once rather than loop.
		blast.explosionParticle = Particle("Explosion", hammer.annhilationBeamParticle.transform, false);
		blast.smokeDustParticle = Particle("SmokeDust", hammer.annhilationBeamParticle.transform, false);
		return ship;
	}

	static collectibleItem Creature(string name, collectibleItem.collectibleType type, float x, float y, float z, GameObject abductionParticle)
	{
		// Creatures stand directly in the world with a 0.5 box, a rigidbody and a renderer.
		GameObject gameObject = Make(name, null, x, y, z);
		Box(gameObject, 0.5f, 0.5f, 0.5f);
		gameObject.AddComponent<Rigidbody>();
		gameObject.AddComponent<Renderer>();
		collectibleItem creature = gameObject.AddComponent<collectibleItem>();
		creature.itemtype = type;
		creature.abductionSpeed = 1f;
		creature.abductionParticle = abductionParticle;
		return creature;
	}

	/// <summary>
	/// A creature standing on a node of the grid, which is its first target.
	/// </summary>
	static void Alien(string name, int northSouth, int eastWest, GameObject abductionParticle)
	{
		// y 0.25 is half the 0.5 box, so the creature rests on y 0. Alien1 at (1, 1) stands at (4,
		// 0.25, -4), on node B2.
		collectibleItem alien = Creature(name, collectibleItem.collectibleType.Alien, eastWest * NodeSpacing, 0.25f, -northSouth * NodeSpacing, abductionParticle);
		alien.NorthSouthNode = NorthSouthNames[northSouth];
		alien.EastWestNode = EastWestNames[eastWest];
		// The node is found by name, so the nodes must exist first; City builds them before any
		// alien.
		alien.NodeObjectToMoveTowards = GameObject.Find(alien.NorthSouthNode + alien.EastWestNode);
	}

	static GameObject SafeHouse(string name, float x, float z)
	{
		// At y 1 a 2-unit box rests on y 0.
		GameObject house = Make(name, null, x, 1, z);
		Box(house, 2, 2, 2);
		return house;
	}

	/// <summary>
	/// metropolis: a 3 x 3 grid of nodes, north toward -z and east toward +x, with the ship over
	/// node A1; a safe house beyond each edge; buildings ahead of the ship; two helicopter points.
	/// </summary>
	static void City(GameController game, GameObject abductionParticle)
	{
		// Only metropolis gets a PlayerPrefs object.
		Make<PlayerPrefsClass>("PlayerPrefs");
		for (int i = 0; i < NorthSouthNames.Length; i++)
			for (int j = 0; j < EastWestNames.Length; j++)
				Make<graphNode>(NorthSouthNames[i] + EastWestNames[j], null, j * NodeSpacing, 0, -i * NodeSpacing);
		// Each house is one spacing past an edge, centred on the middle row or column: north at z
		// -12 is beyond row C at -8, and east at x 12 is beyond column 3 at 8.
		game.NorthSafeHouse = SafeHouse("_NorthSafetyBase", 4, -12);
		game.SouthSafeHouse = SafeHouse("_SouthSafetyBase", 4, 4);
		game.EastSafeHouse = SafeHouse("_EastSafetyBase", 12, -4);
		game.WestSafeHouse = SafeHouse("_WestSafetyBase", -4, -4);

		// The aliens start on B2, B1 and C3.
		Alien("Alien1", 1, 1, abductionParticle);
		Alien("Alien2", 1, 0, abductionParticle);
		Alien("Alien3", 2, 2, abductionParticle);
		// Human1 stands at the origin, where node A1 is, but gets no node fields.
		Creature("Human1", collectibleItem.collectibleType.Human, 0, 0.25f, 0, abductionParticle);

		float[] buildingX = { 0, -4, 4 };
		foreach (float x in buildingX)
		{
			// At y 2 the 4-unit-high box spans y 0 to 4; all three buildings stand at z 8.
			GameObject building = Make("Building", null, x, 2, 8);
			Box(building, 2, 4, 2);
			building.AddComponent<Renderer>();
			building.AddComponent<CityBuilding>();
		}

		GameObject helicopter = Engine.NewPrefab("Helicopter");
		Box(helicopter, 2, 1, 4);
		// The rotor is a child of the helicopter prefab and spins horizontally.
		HelicopterPropellerSpin rotor = Make<HelicopterPropellerSpin>("Rotor", helicopter.transform, 0, 0.6f, 0);
		rotor.currentRotationType = HelicopterPropellerSpin.rotationType.Horizontal;
		rotor.rotationSpeed = 720f;
		float[] pointX = { -10, 10 };
		game.spawnPoints = new SpawnPoints[pointX.Length];
		for (int i = 0; i < pointX.Length; i++)
		{
			// Points stand at x -10 and 10, 8 units up; both share the one helicopter prefab and a
			// 5-second delay.
			game.spawnPoints[i] = Make<SpawnPoints>("HelicopterPoint" + (i + 1), null, pointX[i], 8, 10);
			game.spawnPoints[i].helicopterPrefab = helicopter;
			game.spawnPoints[i].spawnDelay = 5f;
		}
	}

	/// <summary>
	/// TrainingFacility: the tutorial, the enemy spawner, two virtual building points ahead of the
	/// ship and four walls.
	/// </summary>
	static void TrainingRoom(GameController game, GameObject abductionParticle)
	{
		// Four building materials with four colour slots, and eight ball materials named Ball0 to
		// Ball7.
		game.VirtualBuildingMaterials = new Material[4];
		game.initialMatColors = new Color[4];
		for (int i = 0; i < 4; i++)
			game.VirtualBuildingMaterials[i] = new Material { name = "VirtualBuilding" + i };
		game.ballMaterials = new Material[8];
		for (int i = 0; i < 8; i++)
			game.ballMaterials[i] = new Material { name = "Ball" + i };

		GameObject capsule = Engine.NewPrefab("TrainingAttackCapsule");
		capsule.AddComponent<CapsuleCollider>();
		// The capsule's script is pointed at the capsule's own object.
		capsule.AddComponent<TrainingAttackCapsule>().CapsuleObject = capsule;
		capsule.AddComponent<TrainingAttackCapsulesMoveTowardsPlayer>().movementSpeed = 1f;
		VREnemySpawners spawner = Make<VREnemySpawners>("EnemySpawner");
		spawner.VREnemyPrefab = capsule;
		// The spawner holds three enemy slots and respawns every 15 seconds.
		spawner.enemyGameObjects = new GameObject[3];
		spawner.respawnIntervals = 15f;

		TutorialController tutorial = Make<TutorialController>("Tutorial");
		tutorial.EnemySpawner = spawner;
		// Tutorial text types through the same typewriter as ship status, into the ShipStatus
		// label.
		tutorial.typeWriterClass = game.typeWriterEffectClass;

		GameObject sphere = Engine.NewPrefab("TrainingSphere");
		// The sphere's bounds reach 0.3 each way.
		sphere.AddComponent<SphereCollider>().radius = 0.3f;
		sphere.AddComponent<Rigidbody>();
		sphere.AddComponent<Renderer>();
		collectibleItem ball = sphere.AddComponent<collectibleItem>();
		ball.itemtype = collectibleItem.collectibleType.TrainingSphere;
		ball.abductionSpeed = 1f;
		ball.abductionParticle = abductionParticle;

		GameObject building = Engine.NewPrefab("VirtualBuilding");
		BoxCollider box = Box(building, 2, 4, 2);
		// Raising the centre by 2 makes the 4-unit box span y 0 to 4 from the building's origin
		// instead of -2 to 2.
		box.center = new Vector3(0, 2, 0);
		building.AddComponent<Renderer>();
		ExplodeVirtualBuilding explode = building.AddComponent<ExplodeVirtualBuilding>();
		explode.ObjectsParts = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// The parts stack at y 0.7, 2.0 and 3.3.
			explode.ObjectsParts[i] = Make("Part" + (i + 1), building.transform, 0, 0.7f + i * 1.3f, 0);
			explode.ObjectsParts[i].AddComponent<Renderer>();
		}
		explode.spherePrefab = sphere;
		explode.ExplosionParticle = EffectPrefab("VirtualExplosion", 1f);
		explode.DragChangeDelay = 0.5f;
		explode.MetallicMat = new PhysicMaterial();
		explode.gMass = 1f;
		explode.gMaxAngularVelocity = 7f;
		explode.PostExplosionDrag = 1f;
		explode.PostExplosionAngularDrag = 1f;
		float[] pointX = { 0, -6 };
		for (int i = 0; i < pointX.Length; i++)
		{
			// Building points stand at x 0 and -6 and z 8, each with a small box.
			RespawnVirtualBuilding point = Make<RespawnVirtualBuilding>("BuildingPoint" + (i + 1), null, pointX[i], 0, 8);
			Box(point.gameObject, 0.5f, 0.5f, 0.5f);
			point.VRbuildingPrefab = building;
			point.spawnDelay = 5f;
		}

		float[,] walls = { { 20, 0 }, { -20, 0 }, { 0, 20 }, { 0, -20 } };
		for (int i = 0; i < 4; i++)
		{
			// Walls stand 20 units out on each side, centred 5 up.
			GameObject wall = Make("Wall" + (i + 1), null, walls[i, 0], 5, walls[i, 1]);
			// Each wall is given its own named material; a later read of renderer.material makes a
			// copy named like "Wall1 (Instance)".
			wall.AddComponent<Renderer>().material = new Material { name = "Wall" + (i + 1) };
			wall.AddComponent<TrainingRoomWallColors>();
		}
	}
}
