using UnityEngine;
using System.Collections;

/// <summary>
/// Reactivates each of the eight pickups 25 s after it has been deactivated.
/// </summary>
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
	
	// Use this for initialization
	void Start () {
		// Static fields survive scene reloads, so the flag is reset on every start.
		respawncoll = true;
	}
	
	// Update is called once per frame
	void Update () {
		Debug.Log(point1.gameObject.activeSelf);
		// activeSelf ignores the parent, so a point under an inactive parent still counts as
		// active here.
		if (!point1.gameObject.activeSelf) {
			StartCoroutine (waittoload1 ());
		} 

		if (!point2.gameObject.activeSelf) {
			StartCoroutine (waittoload2 ());
			Debug.Log ("second point");
		} 
		if (!point3.gameObject.activeSelf) {
			StartCoroutine (waittoload3 ());
		} 

		if (!point4.gameObject.activeSelf) {
			StartCoroutine (waittoload4 ());
		} 

		if (!point5.gameObject.activeSelf) {
			StartCoroutine (waittoload5 ());
		} 

		if (!point6.gameObject.activeSelf) {
			StartCoroutine (waittoload6 ());
		} 

		if (!point7.gameObject.activeSelf) {
			StartCoroutine (waittoload7 ());
		} 

		if (!point8.gameObject.activeSelf) {
			StartCoroutine (waittoload8 ());
		} 



	}
	IEnumerator waittoload1()
	{
		// The wait is in scaled time, so with timeScale 0 the respawn never comes.
		yield return new WaitForSeconds (25f);
		point1.gameObject.SetActive (true);
		
	}
	IEnumerator waittoload2()
	{
		yield return new WaitForSeconds (25f);
		point2.gameObject.SetActive (true);
		
	}
	IEnumerator waittoload3()
	{
		yield return new WaitForSeconds (25f);
		point3.gameObject.SetActive (true);
		
	}
	IEnumerator waittoload4()
	{
		yield return new WaitForSeconds (25f);
		point4.gameObject.SetActive (true);
		
	}
	IEnumerator waittoload5()
	{
		yield return new WaitForSeconds (25f);
		point5.gameObject.SetActive (true);
		
	}
	IEnumerator waittoload6()
	{
		yield return new WaitForSeconds (25f);
		point6.gameObject.SetActive (true);
		
	}
	IEnumerator waittoload7()
	{
		yield return new WaitForSeconds (25f);
		point7.gameObject.SetActive (true);
		
	}
	IEnumerator waittoload8()
	{
		yield return new WaitForSeconds (25f);
		point8.gameObject.SetActive (true);
		
	}
}
