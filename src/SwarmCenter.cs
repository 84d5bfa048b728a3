using UnityEngine;

public class SwarmCenter : MonoBehaviour {
	
	public float speed;
		
	// Use this for initialization
	void Start () 
	{
		// A random starting yaw keeps several swarm centres from turning in step.
		transform.Rotate( new Vector3( 0.0f, Random.Range(0.0f, 360.0f), 0.0f ) );
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Speed is degrees per second; deltaTime keeps the spin frame-rate independent.
		transform.Rotate( new Vector3( 0.0f, speed * Time.deltaTime, 0.0f ) );
	}
}
