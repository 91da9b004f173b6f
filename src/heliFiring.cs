/*
 * Turns the enemy toward the player and fires bullets while they are under 150 units apart
 * horizontally. Update runs Attacking before refreshing the range flag, so each frame acts on the
 * last frame's range. Shots leave every 0.5 seconds in bursts of five, and the sixth due shot
 * starts a 5-second wait. After that wait, setBoolForFire resets the count and raises the shared
 * hitCountVal.
 */
using UnityEngine;



public class heliFiring : MonoBehaviour {

	public Transform Player;

	public Transform enemy;
	
	bool IsAttacking = false;
	public GameObject Bullet;
	public Transform SpawnPoint;
	Vector3 Distance;
	float DistanceFrom;
	float nextFire;
	int fireShots;
	
	float fireRate=.5f;

	public static bool isCameraShake = false;
	Vector3 originPosition;
	Quaternion originRotation;
	float shake_decay;
	float shake_intensity;
	public static float hitCountVal = 0;

	void Start () {

		this.Invoke("Shake", 3);
	}


	// Update is called once per frame
	void Update () {

		Attacking ();
		Distance=enemy.position-Player.position;
		// Zeroing y means height differences never affect range.
		Distance.y=0;
		DistanceFrom=Distance.magnitude;
		Distance/=DistanceFrom;		
		
		if (DistanceFrom<150) {
			IsAttacking = true;	
		}
		else
			IsAttacking = false;
		
		if (shake_intensity > 0) {
			// With intensity 0.3 and decay 0.01, a shake lasts 30 frames.
			shake_intensity = Mathf.Max(0, shake_intensity - shake_decay);
			transform.position = originPosition + Random.insideUnitSphere * shake_intensity;
			transform.rotation = originRotation * Quaternion.Euler(Random.insideUnitSphere.x * shake_intensity * 10, 0, 0);
		}
	}

	// Starts a shake from where the helicopter is now; Update lets it die down and puts it back.
	void Shake(){
		originPosition = transform.position;
		originRotation = transform.rotation;
		shake_intensity = .3f;
		shake_decay = .01f;
	}

	public void Attacking(){

		if (IsAttacking) {

			enemy.LookAt(Player);
			
			//Firing
			if(Time.time>nextFire){
				fireShots++;
				if(fireShots>5)
				{
					// The range check in Update can set this flag back, but fireShots stays above
					// 5, so no shot fires until setBoolForFire resets it.
					IsAttacking = false;	
					isCameraShake = false;
					if(!this.IsInvoking("setBoolForFire"))
						this.Invoke("setBoolForFire", 5);
				}
				else
				{
					nextFire=Time.time+fireRate;
					GameObject bullet=(GameObject)Instantiate(Bullet, SpawnPoint.position, SpawnPoint.rotation);
					print ("tag of object ??"+bullet.tag);
					bullet.transform.forward=SpawnPoint.forward*5000;
				}
			}
		}

	}

	void setBoolForFire(){
		IsAttacking = true;	
		isCameraShake = true;
		fireShots = 0;
		hitCountVal += .05f;
	}		
}
