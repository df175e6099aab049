/*
 * Runs one round of a Unity game as a single shared controller. A one-second clock coroutine
 * counts down from the set minutes; when it reaches zero it clears helicopters, sets gameover and
 * starts the score chain. Each frame, Update eases UI values toward their targets with Lerp,
 * drains or refills the four tool meters and switches tools on keys 1–4. Other scripts reach it
 * through the static instance to report aliens, humans, property damage, ship loss and shots,
 * which feed mission messages and the final score. In training mode the clock is hidden and the
 * room colour cycles instead. At game end SaveEndGameStats calls a fixed chain that loads, sorts,
 * shows and saves five high-score rows in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameController : MonoBehaviour
{
	public  SoundController soundControl;
    /// <summary>
    /// Sprite names swapped onto a tool button: the selected name marks the tool in use, and the
    /// deselected name is written to all four buttons by ResetToolButtonImages before one is
    /// reselected.
    /// </summary>
    private const string SelectedButtonStateTextureName = "weapunButtonDownState";
    private const string DeselectedButtonStateTextureName = "weapunButtonUpState";
	/// <summary>
	/// Tools are chosen with keys 1–4 in Update: 1 RapidFireProjectiles, 2 AbductionBeam, 3
	/// DeathSphere, 4 AnnhilationBeam, so the enum order differs from the key order.
	/// </summary>
	public enum shipTools{AbductionBeam,RapidFireProjectiles,DeathSphere,AnnhilationBeam}
	public bool ProjectilesAvailable= true;
	public bool AbductionBeamAvailable=true;
	public int finalScore;
	public int finalAbductionCount;
	public float finalCityDestructionPercent;
	/// <summary>
	/// Firing flags; Update drains the abduction meter only while firingWeapon1, firingWeapon3 and
	/// firingWeapon4 are all false, and ResetAllWeaponFireVariables clears all four.
	/// </summary>
	public bool firingWeapon1;
	public bool firingWeapon2;
	public bool firingWeapon3;
	public bool firingWeapon4;
	/// <summary>
	/// When true, Start skips the countdown and plays training music with cycling room colours, and
	/// alien pickups send no mission messages.
	/// </summary>
	public bool inTrainingMode;
	public float rapidFireprojectileCoolDownTime = 10f;
	public float rapidFireProjectileCooldown;
	public shipTools currentlySelectedTool = shipTools.RapidFireProjectiles;
	public GameObject PlayerShipPrefab;
	public GameObject currentPlayerShip;
	public UILabel savedHighScoreTextLabel;

	public System.Collections.Generic.List< GameObject> NavigationNodeList = new List<GameObject>();
	public List<string> NavigationNodeListNorthSouthCoordinateNamesList = new List<string>();
	public List<string> NavigationNodeListeastWestCoordinateNamesList = new List<string>();
	/// <summary>
	/// Copied into the two name lists above by PopulateNodeListNames, which Start calls once.
	/// </summary>
	public string[] NorthSouthNodeListQuadNames = new string[0];
	public string[] EastWestNodeListQuadNames = new string[0];
	public UIPanel highScoresPanel;
	public bool ShowHighScoresList;

	public UIPanel endGamePanel;
	public float endgameAbductionCount;
	public UILabel endgameAbductionCountLabel;
	public int endGameAbductionScore;
	public float endgamePropertyDamageCount;
	public UILabel endgamePropertyDamageCountLabel;
	/// <summary>
	/// Target alpha for the end-game panel fade; it stays 1 until ShowHighScoresList sets it to 0,
	/// so the end panel fades out as the high-score panel fades in.
	/// </summary>
	public float endgameAlphaPanelTransitionTo= 1f;
	public UILabel endGameFinalScoreslabel;
	
	public UILabel PlayerHealth;
	public UILabel timerTextLabel;
	public UITexture transitionPanel;
	public float transitionSpeed = 0f;
	public float tallySpeed = 0f;

	/// <summary>
	/// Countdown start; RunClock decrements seconds first, so minutes 5 with seconds 0 shows 4:59
	/// after one second.
	/// </summary>
	public int minutes=5;
	public bool sortingScores;
	public UILabel[] NamesLabels = new UILabel[0];
	public UILabel[] AbductionsLabels = new UILabel[0];
	public UILabel[] PropertyDamageLabels = new UILabel[0];
	public UILabel[] FinalScoresLabels = new UILabel[0];
	public int tempSavedAbductionCount;
	public int tempSavedPropertyDamageCount;
	public int tempSavedScoreCount;
	/// <summary>
	/// The five saved rows live in indices 0–4 and the current game's result goes in index 5, so
	/// each of these four arrays must be sized to at least six in the Inspector.
	/// </summary>
	public string[] savedplayerNames = new string[0];
	public int[] savedabductionCount = new int[0];
	public int[] savedpropertyDamageCount = new int[0];
	public int[] savedScoreCount = new int[0];
	/// <summary>
	/// Holds "Player" in the slot of the current result and travels with its row during sorting,
	/// which is how the sorted position is found.
	/// </summary>
	public string[] playerPositionContainer = new string[6];
	/// <summary>
	/// Index of the player's row after sorting; 6 means the row is not among the five shown, and
	/// SavePlayerName then writes nothing.
	/// </summary>
	public int playerPositionInScoreList = 6;
	public string tempPlayername= string.Empty;
	public string tempPlayerString= string.Empty;
	/// <summary>
	/// One blocker per shown row; CheckForPlayerPositionInScoreList disables only the blocker on
	/// the player's row.
	/// </summary>
	public BoxCollider[] inputFieldBlockers = new BoxCollider[5];

	public bool GameStarted;
	public bool gameover;
	public bool introplaying;
	public bool BeginPlayerShipSwitch;
	public int oneThousandNum;
	public string Shipstatuses= string.Empty;
	/// <summary>
	/// Each flag is set once its specimen threshold is reported, so UpdatePlayerOnMissionProgress
	/// shows every milestone message at most once.
	/// </summary>
	public bool abducted05specimen;
	public bool abducted10specimen;
	public bool abducted20specimen;
	public bool abducted30specimen;
	public bool abducted40specimen;
	public bool abducted50specimen;
	public bool abducted60specimen;
	public bool abducted70specimen;
	public bool abducted80specimen;
	public bool abducted90specimen;
	public bool abducted100specimen;
	
	/// <summary>
	/// Destruction milestones keyed to DestroyedBuildingCount values 3, 5, 10, 15 … 50; each is
	/// reported once.
	/// </summary>
	public bool fivePercentofCityDestroyed;
	public bool tenPercentofCityDestroyed;
	public bool twentyPercentofCityDestroyed;
	public bool thirtyPercentofCityDestroyed;
	public bool fortyPercentofCityDestroyed;
	public bool fiftyPercentofCityDestroyed;
	public bool sixtyPercentofCityDestroyed;
	public bool seventyPercentofCityDestroyed;
	public bool eightyPercentofCityDestroyed;
	public bool nintyPercentofCityDestroyed;
	public bool oneHundredPercentofCityDestroyed;
	/// <summary>
	/// Parsed into oneThousandNum with Convert.ToInt32 in Start; a non-numeric value would throw
	/// there.
	/// </summary>
	public string oneThousand= "2345000";
	
	public GameObject NorthSafeHouse;
	public GameObject SouthSafeHouse;
	public GameObject EastSafeHouse;
	public GameObject WestSafeHouse;
	
	
	public PhysicMaterial buildingphysMaterial;
	public UILabel PropertyDamageCountLabel;
	public UILabel StatusUpdateLabel;
	public TypewriterEffect typeWriterEffectClass;
	public UIFilledSprite projectilescoolDownbutton;
	public UIFilledSprite abductionBeamCoolDownbutton;
	public UIFilledSprite deathsphereCoolDownButton;
	public UIFilledSprite annhilationbeamCoolDownButton;
	public int collectedAlienCount;
	public int collectedPeopleCount;
	public int PropertyDamage;
	public long propertyDamageUINumber;
	public float propertyDamageCounterSpeed;
	public bool abductionBeamBeingUsed;
	public bool DeathSphereAvailable;
	public bool AnnhilationBeamAvailable;
	
	
	public float abductionBeamUsageTime;
	public float abductionBeamUsageMeasure;
	
	public float abductionBeamCoolDownRechargeRate;
	public float AbductionBeamCooldown;
	public float AbductionBeamCooldownTime;
	public float deathSphereCooldown;
	public float annhilationBeamCooldown;
	
	public float annhilationBeamCoolDownTime;
	public float DeathSphereCooldDownTime;

	public float deathSphereCoolDownPercent;
	public float annhilationBeamCoolDownPercent;
	
	public Transform CurrentPlayerPosition;
	
	public bool weaponsEngaged;
	
	public int DestroyedBuildingCount;
	public bool PassedFirstDestructionThreshold;
	public bool PassedSecondDestructionThreshold;
	public bool PassedThirdDestructionThreshold;
	public int seconds;
	
	public GameObject fireballParticle;
	
	public bool annhilationBeamCharging;
	
	/// <summary>
	/// Update eases annhilationBeamCurrentColor toward the finish colour while the beam is charging
	/// and ready, and otherwise back to the start colour; the cooldown button takes its RGB.
	/// </summary>
	public Color annhilationBeamStartColor = new Color(0.0f, 0.0f, 0.0f,0.0f);
	public Color annhilationBeamFinishColor= new Color(0.0f, 0.0f, 0.0f,0.0f);
	public Color annhilationBeamCurrentColor= new Color(0.0f, 0.0f, 0.0f,0.0f);
	
	public float beamColorChangeTime;
	
	public ParticleSystem smokeParticleReference;
	public bool PlayerShipDestroyed;
	/// <summary>
	/// Where SwitchOutPlayerShip instantiates the replacement ship.
	/// </summary>
	public Vector3 respawnPoint= new Vector3(0,0,0);
	public Color healthOrange= new Color(0f, 0f, 0f,1f);
	public Color healthRed= new Color(0f, 0f, 0f,1f);
	public Color healthNormal= new Color(1f, 1f, 1f,1f);
	
	public int lastColor=-1;

	public Color[] initialMatColors = new Color[4];
	public Color trainingRoomColor = new Color(1f, 1f, 1f,1f);
	public Color wallViolationRed = Color.red;

	public Material[] VirtualBuildingMaterials = new Material[4];
	public Material[] ballMaterials = new Material[8];
	
	/// <summary>
	/// Set to the first controller to wake; later ones do not overwrite it, and StartClock reads
	/// inTrainingMode through it.
	/// </summary>
	public static GameController instance = null;
	
	/// <summary>
	/// Each spawn point is messaged by Removehelicopters and RemovehelicoptersGameIsOver.
	/// </summary>
	public SpawnPoints[] spawnPoints = new SpawnPoints[5];

	
	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}
	void Start()
	{
		oneThousandNum = System.Convert.ToInt32(oneThousand);
		// Training mode starts the colour-cycling coroutine and its music; otherwise the level
		// music plays.
		if(inTrainingMode){
			StartCoroutine(ChangeTrainingRoomColors());
			soundControl.PlayTrainingRoomMusic();
		}
		else{
			soundControl.PlayLevelmusic();
		}
		if (instance == null)
		{
			instance = this;
		}
		introplaying =true;
		// Stamping the cooldowns here puts the death sphere and annihilation beam on cooldown from
		// the scene's start and turns on meter updates.
		setInitialWeaponCooldowns();
		PopulateNodeListNames();
		StartClock();
		currentlySelectedTool = shipTools.RapidFireProjectiles;

        // set initial state of tool cooldown buttons, there's nothing reacting to the weapon change so these need to be set otherwise we get a blend of two images
        projectilescoolDownbutton.spriteName = SelectedButtonStateTextureName;
	}
	
	void Update()
	{
		// Fades the saved label after SaveNewHighScoresData sets it to 1; Lerp with rate ×
		// deltaTime closes a share of the remaining gap each frame, so alpha approaches 0 with no
		// fixed end time.
		if(savedHighScoreTextLabel!=null)
			savedHighScoreTextLabel.alpha= Mathf.Lerp(savedHighScoreTextLabel.alpha,0,0.2f*Time.deltaTime);
		if(inTrainingMode){
			
			VirtualBuildingMaterials[0].color = new Color(Mathf.Lerp(VirtualBuildingMaterials[0].color.r,initialMatColors[0].r*0.6f,0.5f*Time.deltaTime),Mathf.Lerp(VirtualBuildingMaterials[0].color.g,initialMatColors[0].g*0.6f,0.5f*Time.deltaTime),Mathf.Lerp(VirtualBuildingMaterials[0].color.b,initialMatColors[0].b*0.6f,0.5f*Time.deltaTime));
			VirtualBuildingMaterials[0].color = new Color(Mathf.Lerp(VirtualBuildingMaterials[0].color.r,initialMatColors[0].r,0.5f*Time.deltaTime),Mathf.Lerp(VirtualBuildingMaterials[0].color.g,initialMatColors[0].g,0.5f*Time.deltaTime),Mathf.Lerp(VirtualBuildingMaterials[0].color.b,initialMatColors[0].b,0.5f*Time.deltaTime));
			// Materials 1–3 each ease toward 60% of their initial colour at 0.5 × deltaTime; the
			// three-argument Color sets alpha to 1.
			VirtualBuildingMaterials[1].color = new Color(Mathf.Lerp(VirtualBuildingMaterials[1].color.r,initialMatColors[1].r*0.6f,0.5f*Time.deltaTime),Mathf.Lerp(VirtualBuildingMaterials[1].color.g,initialMatColors[1].g*0.6f,0.5f*Time.deltaTime),Mathf.Lerp(VirtualBuildingMaterials[1].color.b,initialMatColors[1].b*0.6f,0.5f*Time.deltaTime));
			VirtualBuildingMaterials[2].color = new Color(Mathf.Lerp(VirtualBuildingMaterials[2].color.r,initialMatColors[2].r*0.6f,0.5f*Time.deltaTime),Mathf.Lerp(VirtualBuildingMaterials[2].color.g,initialMatColors[2].g*0.6f,0.5f*Time.deltaTime),Mathf.Lerp(VirtualBuildingMaterials[2].color.b,initialMatColors[2].b*0.6f,0.5f*Time.deltaTime));
			VirtualBuildingMaterials[3].color = new Color(Mathf.Lerp(VirtualBuildingMaterials[3].color.r,initialMatColors[3].r*0.6f,0.5f*Time.deltaTime),Mathf.Lerp(VirtualBuildingMaterials[3].color.g,initialMatColors[3].g*0.6f,0.5f*Time.deltaTime),Mathf.Lerp(VirtualBuildingMaterials[3].color.b,initialMatColors[3].b*0.6f,0.5f*Time.deltaTime));
			
		}
		// Fades the high-score panel in and flips the end-panel target to 0 so the two panels
		// cross-fade.
		if(ShowHighScoresList){
			highScoresPanel.alpha= Mathf.Lerp(highScoresPanel.alpha,1f,tallySpeed*Time.deltaTime);
			endgameAlphaPanelTransitionTo= 0f;
		}
		if(gameover)
		{
			// The end-screen tallies ease toward the real values; the abduction count is rounded
			// to a whole number each frame.
			endgameAbductionCount=System.Convert.ToInt32(Mathf.Lerp(endgameAbductionCount,collectedAlienCount,tallySpeed*Time.deltaTime));
			endgamePropertyDamageCount=Mathf.Lerp(endgamePropertyDamageCount,PropertyDamage,tallySpeed*Time.deltaTime);
			endGamePanel.alpha= Mathf.Lerp(endGamePanel.alpha,endgameAlphaPanelTransitionTo,tallySpeed*Time.deltaTime);
		}
		// Charging eases the colour at beamColorChangeTime per second; otherwise it returns to the
		// start colour at rate 1, and initAnnhilationBeamCoolDown snaps it back at once.
		if(annhilationBeamCharging && AnnhilationBeamAvailable){
			annhilationBeamCurrentColor = new Color(Mathf.Lerp(annhilationBeamCurrentColor.r,annhilationBeamFinishColor.r,beamColorChangeTime*Time.deltaTime),Mathf.Lerp(annhilationBeamCurrentColor.g,annhilationBeamFinishColor.g,beamColorChangeTime*Time.deltaTime),Mathf.Lerp(annhilationBeamCurrentColor.b,annhilationBeamFinishColor.b,beamColorChangeTime*Time.deltaTime),Mathf.Lerp(annhilationBeamCurrentColor.a,annhilationBeamFinishColor.a,beamColorChangeTime*Time.deltaTime));
		}
		else{
			
			annhilationBeamCurrentColor = new Color(Mathf.Lerp(annhilationBeamCurrentColor.r,annhilationBeamStartColor.r,1*Time.deltaTime),Mathf.Lerp(annhilationBeamCurrentColor.g,annhilationBeamStartColor.g,1*Time.deltaTime),Mathf.Lerp(annhilationBeamCurrentColor.b,annhilationBeamStartColor.b,1*Time.deltaTime),Mathf.Lerp(annhilationBeamCurrentColor.a,annhilationBeamStartColor.a,1*Time.deltaTime));
		}
		
		if(PlayerShipDestroyed){
			// Targets beyond 0–1 (1.1 and -1) combined with Clamp01 let the fade reach fully
			// opaque or fully clear in finite time instead of only approaching it; helicopters are
			// removed every frame while the ship is down.
			transitionPanel.alpha= Mathf.Clamp01(Mathf.Lerp(transitionPanel.alpha,1.1f,transitionSpeed*Time.deltaTime));
			Removehelicopters();
		}
		else{
			transitionPanel.alpha= Mathf.Clamp01(Mathf.Lerp(transitionPanel.alpha,-1f,transitionSpeed*Time.deltaTime));
		}
		
		if(propertyDamageUINumber!= PropertyDamage)
		{
			// CeilToInt makes the shown number rise by at least 1 per frame while it is below the
			// target and the speed is above zero, so it lands exactly on PropertyDamage. Example:
			// shown 0, damage 1000 and speed × deltaTime 0.1 give 100, then 190, then 271.
			propertyDamageUINumber = System.Convert.ToInt64(Mathf.CeilToInt(Mathf.Lerp(propertyDamageUINumber,PropertyDamage,propertyDamageCounterSpeed*Time.deltaTime)));
		}
		
		PropertyDamageCountLabel.text= propertyDamageUINumber.ToString();
		
		
		// Each key selects its tool, stops beam sounds and resets every button, then marks only
		// the chosen one; without the reset, two buttons would show the selected sprite.
		if (Input.GetKeyDown(KeyCode.Alpha1))
		{
			currentlySelectedTool = shipTools.RapidFireProjectiles;
			ResetToolButtonImages();
            projectilescoolDownbutton.spriteName = SelectedButtonStateTextureName;
		}
		else if (Input.GetKeyDown(KeyCode.Alpha2))
		{
			currentlySelectedTool = shipTools.AbductionBeam;
			ResetToolButtonImages();
			abductionBeamCoolDownbutton.spriteName= SelectedButtonStateTextureName;
		}
		else if (Input.GetKeyDown(KeyCode.Alpha3))
		{
			currentlySelectedTool=shipTools.DeathSphere;
			ResetToolButtonImages();
			deathsphereCoolDownButton.spriteName = SelectedButtonStateTextureName;
		}
		else if (Input.GetKeyDown(KeyCode.Alpha4))
		{
			currentlySelectedTool=shipTools.AnnhilationBeam;
			ResetToolButtonImages();
			annhilationbeamCoolDownButton.spriteName = SelectedButtonStateTextureName;
		}

		if(weaponsEngaged){
			// The projectile meter refills toward 1.2 and is clamped, so it reaches exactly 1 in
			// finite time; ProjectilesAvailable returns only then.
			projectilescoolDownbutton.fillAmount = Mathf.Clamp01(Mathf.Lerp(projectilescoolDownbutton.fillAmount,1.2f,0.2f*Time.deltaTime));
			// The death sphere and annihilation meters show elapsed time over cooldown time; for
			// example, a 20 s cooldown started 5 s ago gives 0.25.
			annhilationbeamCoolDownButton.fillAmount = (Time.time- annhilationBeamCooldown)/annhilationBeamCoolDownTime;		
			deathsphereCoolDownButton.fillAmount = (Time.time- deathSphereCooldown)/DeathSphereCooldDownTime;

			// The button shows the measure as it stood before the block below updates it this
			// frame.
			abductionBeamCoolDownbutton.fillAmount = abductionBeamUsageMeasure;
			if(AbductionBeamAvailable){
				// The meter drains while the beam is in use and none of the listed weapons fires,
				// and refills otherwise; at 0 the beam goes on cooldown.
				if(abductionBeamBeingUsed && !firingWeapon1 && !firingWeapon3 && !firingWeapon4){
					abductionBeamUsageMeasure = Mathf.Clamp01(Mathf.Lerp(abductionBeamUsageMeasure,0,Time.deltaTime*abductionBeamCoolDownRechargeRate));
				}
				else{
					   abductionBeamUsageMeasure = Mathf.Clamp01(Mathf.Lerp(abductionBeamUsageMeasure,1.1f,Time.deltaTime*abductionBeamCoolDownRechargeRate));
				}
				
				if(abductionBeamUsageMeasure<=0){
					initAbductionBeamCoolDown();
				}
			}
			else
			{
				// While on cooldown the measure refills unclamped, so it can pass 1 slightly;
				// availability returns once it reaches 1.
				if(abductionBeamCoolDownbutton.fillAmount <1){
					abductionBeamUsageMeasure = Mathf.Lerp(abductionBeamUsageMeasure,1.1f,Time.deltaTime*abductionBeamCoolDownRechargeRate);
				}
			}
			if(projectilescoolDownbutton.fillAmount>=1 && !ProjectilesAvailable){
				projectilescoolDownbutton.alpha = 1f;
				ProjectilesAvailable=true;
			}
			if(abductionBeamUsageMeasure>=1f && !AbductionBeamAvailable){
				AbductionBeamAvailable=true;
				abductionBeamCoolDownbutton.alpha = 1;
			}
			// The death sphere and annihilation beam become ready once more than their cooldown
			// time has passed since their init method stamped Time.time.
			if((Time.time -deathSphereCooldown)>DeathSphereCooldDownTime && !DeathSphereAvailable){
				DeathSphereAvailable=true;
				deathsphereCoolDownButton.alpha = 1;
			}
			if((Time.time -annhilationBeamCooldown)>annhilationBeamCoolDownTime && !AnnhilationBeamAvailable){
				AnnhilationBeamAvailable=true;
				annhilationbeamCoolDownButton.alpha = 1;
			}
		}
		// A ready beam button shows at full alpha and a cooling one at half; its RGB follows the
		// charging colour either way.
		if(AnnhilationBeamAvailable){
			annhilationbeamCoolDownButton.color=   new Color(annhilationBeamCurrentColor.r,annhilationBeamCurrentColor.g,annhilationBeamCurrentColor.b,1);

		}
		else{
			annhilationbeamCoolDownButton.color=   new Color(annhilationBeamCurrentColor.r,annhilationBeamCurrentColor.g,annhilationBeamCurrentColor.b,0.5f);
		}
		
	}
	public void StartClock()
	{
		// Training mode hides the timer and never starts the countdown.
		if(!instance.inTrainingMode){
			
			StartCoroutine(RunClock());
		}
		else{
			timerTextLabel.gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Each tick waits one second, updates the label, then starts a fresh RunClock for the next
	/// tick, forming a chain of coroutines.
	/// </summary>
	IEnumerator RunClock(){
		yield return new WaitForSeconds (1f);
		
		seconds--;
		
		// Borrowing a minute: seconds -1 wraps to 59 and minutes drops, e.g. 3:00 becomes 2:59.
		if (seconds < 0) {
			
			seconds = 59;
			
			minutes--;
			
			UpdateClock (minutes, seconds);
		} else
		{
			UpdateClock (minutes, seconds);
		}
		// The clock ends at 0:00: helicopters are cleared, gameover starts the end-screen tallies
		// in Update, and SaveEndGameStats starts the score chain.
		if(minutes<1 && seconds<=0){
			RemovehelicoptersGameIsOver();
			StopCoroutine("RunClock");
			gameover = true;
			SaveEndGameStats();
		}
		else{
			StartCoroutine("RunClock");
		}
	}
	/// <summary>
	/// Pads seconds below 10 with a zero, e.g. 2 minutes 7 seconds shows 2:07; the minutes text is
	/// read from the field, which RunClock also passes in.
	/// </summary>
	public void UpdateClock(int Minutes,int Seconds){
		

		if (Seconds < 10) {
			
			timerTextLabel.text = minutes.ToString () + ":0" + Seconds.ToString ();
			
		} else {
			
			timerTextLabel.text = minutes.ToString () + ":" + Seconds.ToString ();
			
		}

	}
	public void increaseAlienCount()
	{
		collectedAlienCount= collectedAlienCount+1;
		// Every alien is worth 100 on the end screen.
		endGameAbductionScore = collectedAlienCount*100;
		// Mission progress is reported here when an alien is collected, and by CityBuilding when a
		// building is destroyed.
		if(! instance.inTrainingMode){
			UpdatePlayerOnMissionProgress();
		}
	}
	public void increaseHumanCount()
	{
		
		collectedPeopleCount=collectedPeopleCount+1;
	}
	/// <summary>
	/// Adds to the running total; Update animates the on-screen figure toward it, and it counts
	/// one-for-one into finalScore.
	/// </summary>
	public void IncreasePropertyDamage(int DamageCosts)
	{
		Debug.Log ( string.Empty);
		PropertyDamage		=	PropertyDamage+ DamageCosts;
		
	}
	public void setInitialWeaponCooldowns(){
		deathSphereCooldown= Time.time;
		// Half alpha marks each button as cooling until Update finds its cooldown time has passed.
		deathsphereCoolDownButton.alpha= 0.5f;
		annhilationBeamCooldown= Time.time;
		annhilationbeamCoolDownButton.alpha= 0.5f;
		weaponsEngaged=true;
	}
	//-------------------------weapon CoolDowns----------------------------//
	public void initProjectileCoolDown()
	{
		// Each shot takes 0.15 off the meter; from full, the seventh shot drops it to zero or
		// below (1 − 7 × 0.15 = −0.05), which disables projectiles until Update refills the meter
		// to 1.
		projectilescoolDownbutton.fillAmount= projectilescoolDownbutton.fillAmount-0.15f;
		if(projectilescoolDownbutton.fillAmount<=0)
		{
			ProjectilesAvailable=false;
			projectilescoolDownbutton.alpha= 0.5f;
		}
	}
	
	/// <summary>
	/// Called by Update when the usage measure runs out; emptying the measure makes the refill
	/// start from 0.
	/// </summary>
	public void initAbductionBeamCoolDown()
	{
		abductionBeamCoolDownbutton.alpha= 0.5f;
		abductionBeamUsageMeasure =0f;
		AbductionBeamAvailable = false;
		AbductionBeamCooldown = Time.time;
		StartCoroutine("ResetAbductionBeamCooldown");
	}
	/// <summary>
	/// Stamps the start time that Update compares against DeathSphereCooldDownTime.
	/// </summary>
	public void initDeathSphereCoolDown()
	{
		deathsphereCoolDownButton.alpha= 0.5f;
		DeathSphereAvailable = false;
		deathSphereCooldown= Time.time;
		StartCoroutine("ResetDeathSphereCooldown");
	}
	public void initAnnhilationBeamCoolDown()
	{
		annhilationbeamCoolDownButton.alpha= 0.5f;
		AnnhilationBeamAvailable = false;
		annhilationBeamCooldown= Time.time;	
		StartCoroutine("ResetAnnhilationBeamCooldown");	
		// Resetting the colour drops any charge glow on the button at once.
		annhilationBeamCurrentColor = annhilationBeamStartColor;
	}
	
	//-------------------------COOLDOWNS----------------------------//
	//-------------------------COOLDOWNS----------------------------//
	//-------------------------COOLDOWNS----------------------------//
	//-------------------------COOLDOWNS----------------------------//
	//-------------------------COOLDOWNS----------------------------//
	//-------------------------COOLDOWNS----------------------------//
	
	
	IEnumerator ResetAbductionBeamCooldown()
	{
		yield return new WaitForSeconds (5f);	
	}
	IEnumerator ResetDeathSphereCooldown()
	{
			yield return new WaitForSeconds (5f);	
	}
	IEnumerator ResetAnnhilationBeamCooldown()
	{
			yield return new WaitForSeconds(5f);	
	}

    /// <summary>
    /// Stops beam sounds on the current ship, if one is set; DontRequireReceiver means no error is
    /// raised when nothing handles the message.
    /// </summary>
    private void ResetToolButtonImages()
    {
		
		
		if(currentPlayerShip !=null)
			currentPlayerShip.SendMessage("StopBeamSoundEffects",SendMessageOptions.DontRequireReceiver);
        projectilescoolDownbutton.spriteName = DeselectedButtonStateTextureName;
        abductionBeamCoolDownbutton.spriteName = DeselectedButtonStateTextureName;
        deathsphereCoolDownButton.spriteName = DeselectedButtonStateTextureName;
        annhilationbeamCoolDownButton.spriteName = DeselectedButtonStateTextureName;

    }
	
	
	
		
	private void PopulateNodeListNames()
	{
		// Appends to the lists without clearing them; Start calls this once.
		for(int i=0;i<EastWestNodeListQuadNames.Length;i++){
			NavigationNodeListeastWestCoordinateNamesList.Add(EastWestNodeListQuadNames[i]);
		}
		for (int i=0;i<NorthSouthNodeListQuadNames.Length;i++)
		{
			NavigationNodeListNorthSouthCoordinateNamesList.Add(NorthSouthNodeListQuadNames[i]);
		}
	}
	public void FireExplosionParticle(Vector3 ExplosionPosition)
	{
		// Spawns the fireball prefab at the given point with no rotation.
		Object.Instantiate(fireballParticle,ExplosionPosition, Quaternion.identity);
	}
	public void GameOver(){
		gameover = true;
	}
	
	/// <summary>
	/// Prefixes the message by type and restarts the typewriter so the new text types out from the
	/// start.
	/// </summary>
	public void ResetShipStatus(string StatusUpdate,bool missionstatus)
	{
		if(missionstatus)
		{
			
			typeWriterEffectClass.mText = "Mission Status : "+StatusUpdate;
			typeWriterEffectClass.ResetTypeWriteEffect();
		}
		else{
			typeWriterEffectClass.mText = "Ship Status : "+StatusUpdate;
			typeWriterEffectClass.ResetTypeWriteEffect();
		}
	}
	/// <summary>
	/// Each else-if chain reports at most one milestone per call, the lowest not yet reported; a
	/// jump past several thresholds reports the rest on later calls. Example: at 12 aliens with 5
	/// unreported, this call reports 5 and the next reports 10.
	/// </summary>
	public void UpdatePlayerOnMissionProgress(){
		if(collectedAlienCount >=5 && !abducted05specimen ){
			ResetShipStatus("Retrieved 5 or more living specimen",true);
			abducted05specimen= true;
			
		}
		else if(collectedAlienCount >=10  && !abducted10specimen ){
			ResetShipStatus("Retrieved 10 or more living specimen",true);
			abducted10specimen= true;
			
		}
		else if(collectedAlienCount >=20 && !abducted20specimen ){
			ResetShipStatus("Retrieved 20 or more living specimen",true);
			abducted20specimen= true;
			
		}
		else if(collectedAlienCount >=30 && !abducted30specimen ){
			ResetShipStatus("Retrieved 30 or more living specimen",true);
			abducted30specimen= true;		
		}
		else if(collectedAlienCount >=40 && !abducted40specimen ){
			ResetShipStatus("Retrieved 40 or more living specimen",true);
			abducted40specimen= true;
			
		}
		else if(collectedAlienCount>=50  && !abducted50specimen ){
			ResetShipStatus("Retrieved 50 or more living specimen",true);
			abducted50specimen= true;
			
		}
		else if(collectedAlienCount >=60  && !abducted60specimen ){
			ResetShipStatus("Retrieved 60 or more living specimen",true);
			abducted60specimen= true;
			
		}
		else if(collectedAlienCount >=70 && !abducted70specimen ){
			ResetShipStatus("Retrieved 70 or more living specimen",true);
			abducted70specimen= true;		
		}
		else if(collectedAlienCount >=80 && !abducted80specimen ){
			ResetShipStatus("Retrieved 80 or more living specimen",true);
			abducted80specimen= true;
			
		}
		else if(collectedAlienCount >=90  && !abducted90specimen ){
			ResetShipStatus("Retrieved 90 or more living specimen",true);
			abducted90specimen= true;
			
		}
		else if(collectedAlienCount >=100  && !abducted100specimen ){
			ResetShipStatus("Retrieved 100 or more living specimen",true);
			abducted100specimen= true;
			
		}
		
		// Building counts 3, 5, 10 … 50 map to the listed percentages, consistent with
		// SaveEndGameStats treating 50 buildings as the whole city.
		if(DestroyedBuildingCount >=3  && !fivePercentofCityDestroyed ){
			fivePercentofCityDestroyed = true;
			ResetShipStatus("5% of city destroyed",true);
		}
		else if(DestroyedBuildingCount >= 5  && !tenPercentofCityDestroyed ){
			tenPercentofCityDestroyed = true;
			ResetShipStatus("10% of city destroyed",true);
		}
		else if(DestroyedBuildingCount >= 10  && !twentyPercentofCityDestroyed ){
			twentyPercentofCityDestroyed = true;
			ResetShipStatus("20% of city destroyed",true);
		}
		else if( DestroyedBuildingCount >=15  && !thirtyPercentofCityDestroyed ){
			thirtyPercentofCityDestroyed = true;
			ResetShipStatus("30% of city destroyed",true);
		}
		else if(DestroyedBuildingCount >= 20  && !fortyPercentofCityDestroyed ){
			fortyPercentofCityDestroyed = true;
			ResetShipStatus("40% of city destroyed",true);
		}
		else if(DestroyedBuildingCount >= 25  && !fiftyPercentofCityDestroyed ){
			fiftyPercentofCityDestroyed = true;
			ResetShipStatus("50% of city destroyed",true);
		}
		else if(DestroyedBuildingCount >= 30  && !sixtyPercentofCityDestroyed ){
			sixtyPercentofCityDestroyed = true;
			ResetShipStatus("60% of city destroyed",true);
		}
		else if(DestroyedBuildingCount >= 35  && !seventyPercentofCityDestroyed ){
			seventyPercentofCityDestroyed = true;
			ResetShipStatus("70% of city destroyed",true);
		}
		else if(DestroyedBuildingCount >= 40  && !eightyPercentofCityDestroyed ){
			eightyPercentofCityDestroyed = true;
			ResetShipStatus("80% of city destroyed",true);
		}
		else if(DestroyedBuildingCount >=45  && !nintyPercentofCityDestroyed ){
			nintyPercentofCityDestroyed = true;
			ResetShipStatus("90% of city destroyed ",true);
		}
		else if(DestroyedBuildingCount >= 50  && !oneHundredPercentofCityDestroyed ){
			oneHundredPercentofCityDestroyed = true;
			ResetShipStatus("100% of city destroyed, Total Destruction Achieved",true);
		}
		
		
	}
	public void playerShipLost(){
		// Ignored while a switch is pending, so repeated loss reports start only one replacement.
		if(!PlayerShipDestroyed)			
			StartCoroutine(SwitchOutPlayerShip());
	}
	/// <summary>
	/// Setting the flag first makes Update fade the transition panel in and clear helicopters
	/// during the five-second wait; clearing it after the new ship spawns fades the panel out.
	/// </summary>
	IEnumerator SwitchOutPlayerShip(){
		PlayerShipDestroyed= true;
		yield return new WaitForSeconds(5f);

		UnityEngine.Object.Destroy(currentPlayerShip);
		currentPlayerShip = Instantiate(PlayerShipPrefab,respawnPoint,Quaternion.identity) as GameObject;
		PlayerShipDestroyed=false;

	}
	public void DisplayHighScoresList(){
	}
	
	/// <summary>
	/// Records the given object as the current ship, which tool changes message and
	/// SwitchOutPlayerShip destroys.
	/// </summary>
	public void AssignShipRespawnPoint(GameObject ShipObject){
		currentPlayerShip = ShipObject;
	}
	
	
	public void SaveEndGameStats(){
		Debug.Log ("_____________Saving End Game Stats");
		// Example: 12 aliens, 3400 damage and 20 destroyed buildings give a score of 12 × 100 +
		// 3400 = 4600, destruction 0.4 and the label 12X100 = 1200; increaseAlienCount keeps
		// endGameAbductionScore current.
		finalAbductionCount = collectedAlienCount;
		finalCityDestructionPercent= System.Convert.ToSingle(DestroyedBuildingCount/50f);
		finalScore = collectedAlienCount*100+PropertyDamage;
		endgameAbductionCountLabel.text = collectedAlienCount.ToString()+"X100 = "+endGameAbductionScore.ToString();
		endgamePropertyDamageCountLabel.text = PropertyDamage.ToString();
		endGameFinalScoreslabel.text = finalScore.ToString();
		AssignCurrentScores();
		
	}
	

	/// <summary>
	/// Loads rows 0–4 from PlayerPrefs, where missing integer keys read as 0, then continues to the
	/// labels, saving and the player-row check.
	/// </summary>
	public void PopulateHiScoresTable(){
			Debug.Log ("_____________populating HighScore Arrays");
		for(int i=0;i<5;i++){
			savedplayerNames[i] = PlayerPrefs.GetString ("PlayerName"+i.ToString());
			savedpropertyDamageCount[i] = PlayerPrefs.GetInt ("PropertyDamagekey"+i.ToString());
			savedabductionCount[i] = PlayerPrefs.GetInt ("savedAbductionsCount"+i.ToString());
			savedScoreCount[i] = PlayerPrefs.GetInt ("PlayerScore"+i.ToString());
		}
		
		PopulateHighScoresLabels();
	}
	
	
	
	/// <summary>
	/// Shows only rows 0–4, so the current result in index 5 appears only if sorting moved it up.
	/// </summary>
	public void PopulateHighScoresLabels(){
		Debug.Log ("_____________Populating High Score Labels");
		for(int i=0;i<5;i++){
			NamesLabels[i].text= savedplayerNames[i];
			PropertyDamageLabels[i].text = savedpropertyDamageCount[i].ToString();
			AbductionsLabels[i].text = savedabductionCount[i].ToString();
			FinalScoresLabels[i].text = savedScoreCount[i].ToString ();;
		}
		
		SaveNewHighScoresData();
	}
		
	/// <summary>
	/// Puts this game's result in slot 5 and marks it "Player". It is sorted in only when it beats
	/// the value now held in slot 4 and no sort has run yet; otherwise the saved table is loaded
	/// and shown unchanged.
	/// </summary>
	public void AssignCurrentScores(){
		Debug.Log ("_____________Assigning Curent High scores");
		savedplayerNames[5] = "your name";
		savedpropertyDamageCount[5] = PropertyDamage;
		savedabductionCount[5] = collectedAlienCount;
		savedScoreCount [5] = finalScore;
		playerPositionContainer[5] = "Player";
		if(savedScoreCount[5]>savedScoreCount[4] && !sortingScores){
			sortingScores=true;
			sortHighScores();
		}
		else{
			PopulateHiScoresTable();
		}
	}
	public void sortHighScores()
	{
		// Reloads rows 0–4 first, which also shows and saves them once, then sorts all six rows.
		PopulateHiScoresTable();
		Debug.Log ("_____________Sorting  HighScores Array");
		// Compares every pair i, j and swaps whole rows when row i scores higher than row j; this
		// full double pass leaves the six scores in descending order, with the player marker
		// moving with its row. Example: 1, 3, 2 becomes 3, 1, 2 and then 3, 2, 1.
		for(int i=0;i<=5;i++){
			Debug.Log ("int ["+i.ToString()+"] = "+savedScoreCount[i].ToString ());
			for(int j=0;j<=5;j++){
				if(savedScoreCount[i] <= savedScoreCount[j]){
					Debug.Log  (" No Change saved score["+i.ToString ()+"] :"+savedScoreCount[i].ToString ()+" greater than saved score[x"+j.ToString ()+"] :"+savedScoreCount[j].ToString ());
				}
				else{
					Debug.Log ( savedScoreCount[i].ToString ()+" < "+savedScoreCount[j].ToString ());
					// All five parallel fields are swapped through the temp fields so names,
					// counts and the marker stay in the same row.
					tempPlayername = savedplayerNames[i];
					tempSavedPropertyDamageCount = savedpropertyDamageCount[i];
					tempSavedAbductionCount = savedabductionCount[i];
					tempSavedScoreCount = savedScoreCount[i];
					tempPlayerString = playerPositionContainer[i];
					savedplayerNames[i]= savedplayerNames[j];
					savedpropertyDamageCount[i]= savedpropertyDamageCount[j];
					savedabductionCount[i]= savedabductionCount[j];
					savedScoreCount[i]= savedScoreCount[j];
					playerPositionContainer[i] = playerPositionContainer[j];
					
					Debug.Log ( savedScoreCount[i].ToString()+" = "+savedScoreCount[j].ToString ());
					
					savedplayerNames[j]= tempPlayername;
					savedpropertyDamageCount[j] = tempSavedPropertyDamageCount;
					savedabductionCount[j] = tempSavedAbductionCount;
					savedScoreCount[j] = tempSavedScoreCount;
					playerPositionContainer[j] = tempPlayerString;
					
					
				}
			}
		}
		
		// Shows and saves the sorted top five; slot 5 now holds the lowest row, which is not kept.
		PopulateHighScoresLabels();
	}
	/// <summary>
	/// Writes rows 0–4 under indexed keys that PopulateHiScoresTable reads back, and flashes the
	/// saved label that Update fades out.
	/// </summary>
	public void SaveNewHighScoresData()
	{
		Debug.Log ("_____________Saving New HighScores Array");
		savedHighScoreTextLabel.alpha= 1f;
		for(int i=0;i<5;i++){
			PlayerPrefs.SetString ("PlayerName"+i.ToString (), savedplayerNames[i]);
			PlayerPrefs.SetInt ("PropertyDamagekey"+i.ToString (), savedpropertyDamageCount[i]);
			PlayerPrefs.SetInt ("savedAbductionsCount"+i.ToString (), savedabductionCount[i]);
			PlayerPrefs.SetInt ("PlayerScore"+i.ToString (), savedScoreCount[i]);
		}
		
		CheckForPlayerPositionInScoreList();
	}
	public void CheckForPlayerPositionInScoreList()
	{
		// Colours the player's row red, records its index and disables that row's blocker; if the
		// player is not in the top five, nothing matches and the index keeps its previous value.
		for(int i=0;i<5;i++){
			if(playerPositionContainer[i]=="Player"){
				NamesLabels[i].color = Color.red;
				PropertyDamageLabels[i].color = Color.red;
				AbductionsLabels[i].color = Color.red;
				FinalScoresLabels[i].color = Color.red;
				playerPositionInScoreList= i;
				Debug.Log ("Players score is in position["+i.ToString ()+"]");
				inputFieldBlockers[i].enabled=false;
			}
		}
		SavePlayerName();
	}
	
	public void SavePlayerName()
	{
		// Writes the name currently in the player's label over that row's saved name; skipped
		// while the index is above 4.
		if(playerPositionInScoreList<=4){
			PlayerPrefs.SetString ("PlayerName"+playerPositionInScoreList.ToString (), NamesLabels[playerPositionInScoreList].text);
		}
	}

	public void Removehelicopters(){
		for(int i=0;i<spawnPoints.Length;i++){
			// Forwards the request to each spawn point; DontRequireReceiver avoids errors where no
			// script handles it.
			spawnPoints[i].gameObject.SendMessage("Removehelicopters",SendMessageOptions.DontRequireReceiver);
		}
	}
	public void RemovehelicoptersGameIsOver(){
		for(int i=0;i<spawnPoints.Length;i++){
			spawnPoints[i].gameObject.SendMessage("RemovehelicoptersGameIsOver",SendMessageOptions.DontRequireReceiver);
		}
	}
	private void AssignTrainingRoomColor(int colorNumber){
		// Sets the training room colour for numbers 0–6; any other number only logs.
		switch(colorNumber){
		case 0:
			trainingRoomColor= Color.white;
			break;
		case 1:
			trainingRoomColor= Color.blue;
			break;
		case 2:
			trainingRoomColor= Color.cyan;
			break;
		case 3:
			trainingRoomColor= Color.green;
			break;
		case 4:
			trainingRoomColor= Color.magenta;
			break;
		case 5:
			trainingRoomColor= Color.red;
			break;
		case 6:
			trainingRoomColor= Color.yellow;
			break;
		default:
			Debug.Log ("No Color Selected");
			break;
		}
		
	}
	IEnumerator ChangeTrainingRoomColors()
	{
		// Random.Range with ints excludes the maximum, so this picks 1–5. A repeat of the last
		// colour skips the wait and a new coroutine picks again at once; otherwise the new colour
		// holds for 60 seconds before the next pick.
		int colorNum = Random.Range(1,6);
		if(lastColor!= colorNum){
			AssignTrainingRoomColor(colorNum);
			yield return new WaitForSeconds(60f);
			lastColor = colorNum;
		}
		StartCoroutine(ChangeTrainingRoomColors());
		
	}

    public void ResetAllWeaponFireVariables()
    {
        // Clearing all firing flags lets the abduction meter drain again while the beam is in use.
        firingWeapon1 = false;
        firingWeapon2 = false;
        firingWeapon3 = false;
        firingWeapon4 = false;
    }
}
