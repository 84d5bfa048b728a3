using UnityEngine;
using System.Collections;


public class enemy_bullet : MonoBehaviour {
    
	// physical
	public Transform mytransform;
    public GameObject ebullet; // The bullet the enemy will shoot.
	public Transform barrelEnd; // The end of the barrel.
	private bool shoot;

	void Start(){
		shoot = false;

	}

	void Update(){

		// Fires at most once per half-second wait.
		if (mytransform.animation.IsPlaying ("ah_gunplay") && shoot == false ) 
		{
            StartCoroutine(waitforbullet());

			// Setting the flag here, in the same frame as the coroutine starts, keeps later frames
			// of the same animation from queuing more shots until the bullet spawns.
			shoot = true;
		}

	}



	IEnumerator waitforbullet() {
		// Waits half a second before firing his bullet.
		yield return new WaitForSeconds(.50f);
        // Spawn the bullet at the enemy's position and rotation.
		Instantiate(ebullet, transform.position , transform.rotation);
		// The enemy may shoot again once the bullet has been fired.
		shoot = false;
		
		
	}

	
}
