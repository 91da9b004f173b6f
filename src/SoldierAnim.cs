/*
 * Plays Shooting on Myself while the static isFire flag is set, at most once per fireRate seconds
 * and only when no animation is playing.
 */
using UnityEngine;

public class SoldierAnim : MonoBehaviour {
	public Transform Myself;

	/// <summary>
	/// Static, so one flag drives every soldier.
	/// </summary>
	public static bool isFire= false;
	private float nextFire;
	public float fireRate = 1.5f;
	
	void Start () {
		
	}
	
	void Update () {
				if(isFire && (Time.time > nextFire)){
					if(!Myself.animation.isPlaying){
						Myself.animation.Stop();
					Myself.animation.CrossFade("Shooting", 0.03f);
					
						if (animation["Shooting"].enabled)
						{
							print("Shooting is playing.");
							enemyGunPArticle soldierFire = new enemyGunPArticle();
							soldierFire.firePAr();
						}	
							
					
					// The next fire time advances only when the idle check passed.
					nextFire = Time.time + fireRate;
						}
				}			
	}
}
