/*
 * Removes its object half a second after spawning.
 */
using UnityEngine;

public class Destroy_Bullet : MonoBehaviour
{
		
		void Start ()
		{
				Destroy (gameObject, 0.5f);    
		}

		void Update ()
		{
		  
		}

}
