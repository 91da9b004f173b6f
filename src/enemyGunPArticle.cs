using UnityEngine;

/// <summary>
/// The soldier's muzzle flash. SoldierAnim makes this with new, so it finds the flash by name.
/// </summary>
public class enemyGunPArticle : MonoBehaviour {
	
	public void firePAr(){
		GameObject.Find("enemyGunFlash").renderer.enabled = true;
	}
}
