/*
 * Shows one of four fixed briefing texts through a typewriter component, chosen by hologram
 * number; every text goes through ResetStatementLabel, which hands the string to the typewriter
 * and restarts its effect.
 */
using UnityEngine;

public class HologramInfoContainer : MonoBehaviour {

	public TypewriterEffect typeWriterClass;

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Numbers 0 to 3 each pick one text; any other number, negative ones included, matches no
	/// branch and leaves the current text as it is.
	/// </summary>
	public void ChangeHologramInfoText(int hologramNumber){
		if(hologramNumber == 0){
			ResetStatementLabel("This is the city of metropolis, the primary  destination located on the next  \nplanet marked on our invasion schedule. There are four Safe havens located \nto the East, West, North, and South of the city and our weapons cannot \ndamage them. Collect the Smoos's (Read Resources) before they reach the \nsafe Havens.");
		}
		else if(hologramNumber == 1){
			ResetStatementLabel(" This Is the Haunebu II , the most advanced attack craft in our fleet \nutilizes four types of weaponry designed to be useful in virtually any \ncombat situation.");
		}
		else if(hologramNumber == 2){
			ResetStatementLabel("These are the enemy Defense Craft , not particularly maneuverable but \ndo utilize dangerous weaponry that will cause minor damage to our vessels.a");
		}
		else if(hologramNumber == 3){
			ResetStatementLabel("These are the Smoos, the specimen residing in metropolis, collect as many \nas you can for research. Reports suggest they are prepared to run \ntowards the nearest safety bases should any catastrophies affect \ntheir society.");
		}
	}

	/// <summary>
	/// Sets the typewriter's mText first and only then calls ResetTypeWriteEffect, so the reset
	/// works on the new string; it is public, so any string can be shown this way.
	/// </summary>
	public void ResetStatementLabel(string StatusUpdate){
		typeWriterClass.mText = StatusUpdate;
		typeWriterClass.ResetTypeWriteEffect();
	}
}
