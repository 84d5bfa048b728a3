/*
 * Turns the object 180 degrees around its local z axis once at start and draws a RESET button
 * placed on a 1024x768 layout that is scaled to the current screen.
 */
using UnityEngine;

public class test_uxman : MonoBehaviour {
	
	public Vector3 scale ;
	public float originalWidth = 1024f;
	public float originalHeight = 768f;

	void Start () 
	{
		transform.Rotate(0,0,180);
	}
	
	void Update () 
	{
		transform.Rotate(0,0,0);
	}

	void OnGUI()
	{
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1;

		Matrix4x4 svMat = GUI.matrix; 
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		if (GUI.Button(new Rect(900,350,128,128), "RESET"))
		{
			Debug.Log("change position");
			transform.Rotate(0,0,0);
		}
		GUI.matrix = svMat;
	}
}
