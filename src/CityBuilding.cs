using UnityEngine;

/// <summary>
/// A city building: every hit adds its cost to the property damage, and once its health is gone it
/// counts as destroyed, reports the mission progress and goes up in a fireball.
/// </summary>
public class CityBuilding : MonoBehaviour {
	
	public int buildingHealth = 3;
	public int buildingCost = 500;
	public bool buildingDestroyed = false;
	
	void Start () {
	
	}
	
	void ApplyDamage(int damageCount){
		GameController.instance.IncreasePropertyDamage(buildingCost);
		buildingHealth = buildingHealth - damageCount;
		// Only the first hit at zero health or below destroys it, so it is counted once.
		if(buildingHealth <= 0 && !buildingDestroyed){
			buildingDestroyed = true;
			GameController.instance.DestroyedBuildingCount = GameController.instance.DestroyedBuildingCount + 1;
			GameController.instance.UpdatePlayerOnMissionProgress();
			GameController.instance.FireExplosionParticle(transform.position);
			Destroy(gameObject);
		}
	}
}
