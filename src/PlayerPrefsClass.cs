/*
 * Sets up and writes a five-slot high-score table in PlayerPrefs. Start checks for a marker key;
 * if it is missing, InitPlayerScores writes default name, score, abduction and property-damage
 * entries for slots 0–4, stores the marker and saves. SavePlayerScore later overwrites the name
 * and score of one slot.
 */
using UnityEngine;

public class PlayerPrefsClass : MonoBehaviour {
	
	/// <summary>
	/// This constant is the value stored under the marker key, not the key name itself.
	/// </summary>
	public const string PlayerPrefsExistKey = "true";
	public const string playerScoreKey = "PlayerScore";
	public const string playerNameKey ="PlayerName";
	public const string playerAbductionsKey = "savedAbductionsCount";
	public const string playerPropertyDamageKey = "PropertyDamagekey";
	// Use this for initialization
	void Start () {
		// The key tested is the literal name "PlayerPrefsExistKey", the same one InitPlayerScores
		// writes.
		if(PlayerPrefs.HasKey("PlayerPrefsExistKey")){
			Debug.Log ("PlayerPrefs keys exist already!!!!!");
		}
		else{
			InitPlayerScores();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void InitPlayerScores(){
		
		// Keys are the prefix plus the slot number, e.g. "PlayerScore0" to "PlayerScore4", with
		// default names "player0" to "player4".
		for(int i = 0; i<5;i++){
			PlayerPrefs.SetString(playerNameKey + i.ToString(),"player" + i.ToString());
			PlayerPrefs.SetInt(playerPropertyDamageKey + i.ToString(),0);
			PlayerPrefs.SetInt(playerAbductionsKey + i.ToString(),0);
			PlayerPrefs.SetInt(playerScoreKey + i.ToString(),0);
		}
		PlayerPrefs.SetString("PlayerPrefsExistKey", PlayerPrefsExistKey);

		Debug.Log ("CreatingNewPlayerPrefs!!!!!");
		
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Writes only the name and score of the slot, e.g. slot 2 gives "PlayerName2" and
	/// "PlayerScore2"; a slot outside 0–4 creates new keys.
	/// </summary>
	public void SavePlayerScore(string PlayerName, int PlayerScore, int numberInSort){
		string nameKey = playerNameKey + numberInSort.ToString();
		PlayerPrefs.SetString(nameKey,PlayerName);
		string scoreKey = playerScoreKey + numberInSort.ToString();
		PlayerPrefs.SetInt(scoreKey,PlayerScore);
	}
}
