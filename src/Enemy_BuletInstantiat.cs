/*
 * Spawns ebullet at this object's position and rotation every currentFire seconds. Each next time
 * is measured from the current Time.time.
 */
using UnityEngine;

public class Enemy_BuletInstantiat : MonoBehaviour
{
		public Transform mytransform;
		public GameObject ebullet;
		private bool shoot;
		public float nextFire = 0.5f;
		public float currentFire = 0.5f;

		void Start ()
		{
				shoot = false;
		}

		void Update ()
		{
				if (Time.time > nextFire) {
						nextFire = Time.time + currentFire;
						Instantiate (ebullet, transform.position, transform.rotation);
                
				}                
		}
}
