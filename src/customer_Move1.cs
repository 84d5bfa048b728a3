using UnityEngine;
using System.Collections;

/// <summary>
/// Moves the customer through stages held in number: 0 waits, 1 walks to bus and hands over the
/// treat, 2 walks back to enemy.
/// </summary>
public class customer_Move1 : MonoBehaviour 
{
	public int number; 										//to switch to demand,blessing and obey stage 

	public Transform Ice_cream; 							//to take the bowl of icecream on hand 
	public GameObject new_kulfi; 							//call the new kulfi
		
	public GameObject new_kulfi_jga;						//place of new kulfi to be instantiated
	public Transform bus;									//famer position 	
	public static bool congrates; 							//to call blessing stage and check the happy expression

	public Transform parent; 								//parent to new kulfi cycle 
	public bool ice;										//to call giving stage 

	public Vector3 enemy;

	public GameObject icecream;								//readymade kulfi	
	public float distance = 10.0f; 							//distance of customer from farmer 

	private bool done=true;									//for a single call per trip 

	void Awake () 
	{	
	}

	// Use this for initialization
	void Start () 
	{ 
		// The start position is kept so the return stage and the Congratulation reset have
		// somewhere to go back to.
		enemy = transform.position;
		number = 0; 
		done = true;
	}

	// Update is called once per frame
	void Update ()  										// updates every single frame
	{
		// ice stays true until waitToServe clears it 2 s later, so holding the button down does
		// not restart the serve every frame.
		if(Serve_Icecream.buttonpressed && ice==false)   	//if player clicks server button and if not already served then switch to giving stage
		{
			if(Ice_cream.name == "Ice cream")			    //if already holds the icecream in hand	
			{
				Ice_cream.Rotate (426,transform.rotation.eulerAngles.y,transform.rotation.eulerAngles.x);
			}

			StartCoroutine("waitToServe");					//when there is a delay 

			number = 1;
			ice=true; 					
		}

////////////////GIVING STAGE/////////
		if(number == 1) 	
		{
			distance = (transform.position - bus.position).magnitude;  						//calculate distance of customer from farmer 

			// Beyond 12.5 units the customer does not move. At exactly 2.5 neither branch runs.
			if (distance > 2.5f && distance < 12.5f)  										// walk towards the farmer while in range
			{
				transform.animation.Play("ah_walking");
				
				Vector3 relativePos = bus.position - transform.position;					//face farmer when approaching 

				// Turning is eased by 3*deltaTime while the customer steps 3 units/s along its
				// current facing, so the path curves toward the target instead of snapping.
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(relativePos),3.0f*Time.deltaTime);																															
			
				transform.position+=transform.forward*3.0f*Time.deltaTime;	
			}
			
			else if(distance<2.5f) 					//if close enough to the farmer
			{	
				transform.animation.Play("ah_idle");
				Ice_cream.gameObject.SetActive(false);
																				//done condition prevent repetetion of collider triggers
				if(done==true) 													//if done only once transfer the bowl icecream button pressed
				{
					icecream = Instantiate(new_kulfi,new_kulfi_jga.transform.position,
					                              Quaternion.identity) as GameObject;
				
				icecream.transform.name = "icecream";					  		//when instantiating clone don't put as new_kulfi because will remove the new kulfi instances from the hand 
				icecream.transform.parent = parent.transform;
				done=false;														//done means the flag is not valid anymore 
						
				StartCoroutine("waitToDialogue"); 								// go to dialogue 	
				StartCoroutine("waitforCBAd");
				}
			}
			
		}
///////////////OBEY STAGE///////////
		if(number == 2) 								// finished the task return to original postion number 2
		{

			distance = (transform.position - enemy).magnitude; 			 		// returning of customer	
						
			if (distance > 2.5f)
			{	
				Debug.Log(transform);
				transform.animation.Play("ah_walking");
				
				Vector3 relativePos = enemy - transform.position;
				
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(relativePos),3.0f*Time.deltaTime);
				
				transform.position+=transform.forward*3.0f*Time.deltaTime;	
			}
			
			else if(distance<2.5f)
			{	
				// Back at the start, stage 0 waits for the next serve.
				number=0;
			}
		}

		// This check runs after the stage blocks, so the snap and stage 2 only take effect on the
		// next frame.
		if(Congratulation.enemyReturn) 					// coming from congratulation.cs if people are returned 
		{
			transform.position = enemy;					// reassign the original postion 
			number = 2;									// number 2 is to do the returning 
			if(icecream) 								// destory the icecream instantiated 
				Destroy(icecream);
		}
	}

	/// <summary>
	/// After 2 s the button and ice are cleared so the next press can start a new serve.
	/// </summary>
	IEnumerator waitToServe()
	{	
		yield return new WaitForSeconds(2.0f);
		Serve_Icecream.buttonpressed = false;
		ice = false;										
	}	
	
	/// <summary>
	/// The dialogue starts 2 s after arrival, and a new treat is allowed 10 s after that.
	/// </summary>
	IEnumerator waitToDialogue ()
	{	
			
		yield return new WaitForSeconds(2.0f);
		Congratulation.dialouge1 = true;	
		yield return new WaitForSeconds(10.0f);
		done=true;		
	}
}
