/*
 * Draws a reset button in a 1024x768 reference layout scaled to the screen. The button appears
 * only while the static resetbtn_hide flag is true and the player's Z angle is between 80 and 280
 * degrees.
 */
using UnityEngine;

public class ResetNew : MonoBehaviour
{
	public Vector3 scale;
	public GUIStyle resetbtn;

	public static bool resetbtn_hide;

	public GameObject player;

	public float originalWidth = 1024f;

	public float originalHeight = 768f;

	private void Start()
	{
		ResetNew.resetbtn_hide = false;
	}

	private void Update()
	{
	}

	private void OnGUI()
	{
		scale.x = Screen.width / this.originalWidth;
		scale.y = Screen.height / this.originalHeight;
		scale.z = 1f;
		Matrix4x4 backup = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, this.scale);
		if (ResetNew.resetbtn_hide)
		{
			if (this.player.transform.rotation.eulerAngles.z > 80f && this.player.transform.rotation.eulerAngles.z < 280f && GUI.Button(new Rect(900f, 350f, 128f, 128f), string.Empty, this.resetbtn))
			{
				Debug.Log("change position");
				// Each click sets the player's rotation a Slerp step (2 × frame time) from this
				// object's rotation toward facing world forward.
				this.player.transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(Vector3.forward), 2f * Time.deltaTime);
			}
		}
		GUI.matrix = backup;
	}
}
