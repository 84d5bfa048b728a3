/*
 * Brings back eight point objects after they are switched off. Update checks each point every
 * frame, and an inactive one whose respawning flag is clear gets a coroutine that sets the flag,
 * waits 25 seconds, reactivates the point and clears the flag. Flags pair with points by index,
 * point1 with respawning[0] up to point8 with respawning[7].
 */
using UnityEngine;
using System.Collections;

public class respawnCollider : MonoBehaviour {
	public static bool  respawncoll = true;
	public GameObject point1;
	public GameObject point2;
	public GameObject point3;
	public GameObject point4;
	public GameObject point5;
	public GameObject point6;
	public GameObject point7;
	public GameObject point8;
	// Set while a point's respawn wait runs, so a hidden point starts one wait only.
	private bool[] respawning;
	
	// Use this for initialization
	void Start () {
		respawncoll = true;
	}

	// Deactivating the object stops its coroutines, so the pending waits start again on return.
	void OnEnable () {
		// Unity calls OnEnable before the first Update, so respawning exists, all false, whenever
		// Update reads it.
		respawning = new bool[8];
	}
	
	// Update is called once per frame
	void Update () {
		Debug.Log(point1.gameObject.activeSelf);
		if (!point1.gameObject.activeSelf && !respawning[0]) {
			StartCoroutine (waittoload1 ());
		} 

		if (!point2.gameObject.activeSelf && !respawning[1]) {
			StartCoroutine (waittoload2 ());
			Debug.Log ("second point");
		} 
		if (!point3.gameObject.activeSelf && !respawning[2]) {
			StartCoroutine (waittoload3 ());
		} 

		if (!point4.gameObject.activeSelf && !respawning[3]) {
			StartCoroutine (waittoload4 ());
		} 

		if (!point5.gameObject.activeSelf && !respawning[4]) {
			StartCoroutine (waittoload5 ());
		} 

		if (!point6.gameObject.activeSelf && !respawning[5]) {
			StartCoroutine (waittoload6 ());
		} 

		if (!point7.gameObject.activeSelf && !respawning[6]) {
			StartCoroutine (waittoload7 ());
		} 

		if (!point8.gameObject.activeSelf && !respawning[7]) {
			StartCoroutine (waittoload8 ());
		} 



	}
	IEnumerator waittoload1()
	{
		// StartCoroutine runs the body up to the first yield at once, so the flag is set before
		// the next check; for example, point1 switched off at 10 seconds comes back at 35.
		respawning[0] = true;
		yield return new WaitForSeconds (25f);
		point1.gameObject.SetActive (true);
		// Cleared only after reactivation, so a point switched off again later starts a new
		// 25-second wait on the next frame.
		respawning[0] = false;
		
	}
	IEnumerator waittoload2()
	{
		respawning[1] = true;
		yield return new WaitForSeconds (25f);
		point2.gameObject.SetActive (true);
		respawning[1] = false;
		
	}
	IEnumerator waittoload3()
	{
		respawning[2] = true;
		yield return new WaitForSeconds (25f);
		point3.gameObject.SetActive (true);
		respawning[2] = false;
		
	}
	IEnumerator waittoload4()
	{
		respawning[3] = true;
		yield return new WaitForSeconds (25f);
		point4.gameObject.SetActive (true);
		respawning[3] = false;
		
	}
	IEnumerator waittoload5()
	{
		respawning[4] = true;
		yield return new WaitForSeconds (25f);
		point5.gameObject.SetActive (true);
		respawning[4] = false;
		
	}
	IEnumerator waittoload6()
	{
		respawning[5] = true;
		yield return new WaitForSeconds (25f);
		point6.gameObject.SetActive (true);
		respawning[5] = false;
		
	}
	IEnumerator waittoload7()
	{
		respawning[6] = true;
		yield return new WaitForSeconds (25f);
		point7.gameObject.SetActive (true);
		respawning[6] = false;
		
	}
	IEnumerator waittoload8()
	{
		respawning[7] = true;
		yield return new WaitForSeconds (25f);
		point8.gameObject.SetActive (true);
		respawning[7] = false;
		
	}
}
