using UnityEngine;

/// <summary>
/// The hittable body of a plane or helicopter. enemyHitCount is static, one count for the run that
/// GameManeger reads and that LevelSelection and the retries reset.
/// </summary>
public class Hit_Body : MonoBehaviour {
	
	public static int enemyHitCount;
	
	// A hit counts once and knocks the enemy out.
	public void Hit(){
		enemyHitCount++;
		gameObject.SetActive(false);
	}
}
