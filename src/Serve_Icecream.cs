/*
 * Handles the player reaching the serving point. The trigger only raises the static
 * reachAtPlatform flag, and the next OnGUI pass consumes it: it stores StartGame = 0, shows the
 * ice cream and starts a coroutine that raises Congratulation.dialouge1 four seconds later. Start
 * resets the shared static flags so a reloaded scene begins with them cleared.
 */
using System.Collections;
using UnityEngine;

public class Serve_Icecream : MonoBehaviour
{
	public Vector3 scale;
	public GameObject playerscript;

	public static bool reachAtPlatform;

	public GameObject icecream;

	public Transform icereamTransform;

	public static bool buttonpressed;

	public static bool servebtnshow;

	public bool chartbostshow;

	public AudioClip crickersoud;

	public float originalWidth = 1024f;

	public float originalHeight = 768f;

	private void Awake()
	{
	}

	private void Start()
	{
		Serve_Icecream.servebtnshow = false;
		Serve_Icecream.reachAtPlatform = false;
		this.icecream.SetActive(false);
		Serve_Icecream.buttonpressed = false;
	}

	private void Update()
	{
	}

	private void OnGUI()
	{
		this.scale.x = Screen.width / this.originalWidth;
		this.scale.y = Screen.height / this.originalHeight;
		this.scale.z = 1f;
		Matrix4x4 backup = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, this.scale);
		if (Serve_Icecream.reachAtPlatform)
		{
			PlayerPrefs.SetInt("StartGame", 0);
			// Cleared at once so this block and its coroutine run a single time per arrival rather
			// than on every GUI event.
			Serve_Icecream.reachAtPlatform = false;
			this.icecream.SetActive(true);
			Serve_Icecream.buttonpressed = true;
			Serve_Icecream.servebtnshow = false;
			StartCoroutine(this.waitforcongrats_dialouge());
		}
		GUI.matrix = backup;
	}

	private void OnTriggerEnter(Collider other)
	{
		// Only colliders tagged Player count; other objects entering the trigger are ignored.
		if (other.tag == "Player")
		{
			Serve_Icecream.reachAtPlatform = true;
			Debug.Log("neme" + transform.name);
		}
	}

	private IEnumerator waitforcongrats_dialouge()
	{
		yield return new WaitForSeconds(4f);
		Congratulation.dialouge1 = true;
	}

	private IEnumerator waitfotyello_stop()
	{
		Serve_Icecream.reachAtPlatform = true;
		yield return new WaitForSeconds(30f);
		Serve_Icecream.reachAtPlatform = true;
	}

	private IEnumerator waitstop()
	{
		yield return new WaitForSeconds(30f);
	}
}
