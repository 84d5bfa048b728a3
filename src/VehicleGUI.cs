/*
 * Draws a semi-transparent tachometer in the bottom-right corner of a 1024x768 reference layout
 * scaled to the screen. Gear, RPM and speed come from the VehicleControl on the same object each
 * frame. The needle is rotated under a saved GUI matrix so only it turns, and the labels are drawn
 * over it.
 */
using UnityEngine;

public class VehicleGUI : MonoBehaviour
{
	public Vector3 scale;
	public Texture2D arrow;

	public Texture2D tachoMeter;

	public GUISkin TachometerSkin;

	private int gearst;

	public Texture2D shiftGUI;

	public Texture2D barShiftGUI;

	public float originalWidth = 1024f;

	public float originalHeight = 768f;

	private float needleAngle = -150f;

	private void OnGUI()
	{
		scale.x = Screen.width / this.originalWidth;
		scale.y = Screen.height / this.originalHeight;
		scale.z = 1f;
		Matrix4x4 backup = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, this.scale);
		VehicleControl car = transform.GetComponent<VehicleControl>();
		this.gearst = car.currentGear;
		// Maps RPM to degrees: 3000 rpm gives 150 - 175 = -25, and 6000 rpm gives 125, which is
		// clamped to 90.
		this.needleAngle = car.motorRPM / 20f - 175f;
		this.needleAngle = Mathf.Clamp(this.needleAngle, -180f, 90f);
		GUI.color = new Color(1f, 1f, 1f, 0.5f);
		GUI.BeginGroup(new Rect(this.originalWidth - 260f, this.originalHeight - 260f, 800f, 600f));
		GUI.Label(new Rect(16f, 16f, 250f, 250f), this.tachoMeter);
		Matrix4x4 matrix = GUI.matrix;
		// The pivot is the centre of the 250-pixel dial drawn at 16: 16 + 125 = 141.
		Vector2 pivot = new Vector2(141f, 141f);
		GUIUtility.RotateAroundPivot(this.needleAngle, pivot);
		Rect fromRect = new Rect(16f, 16f, 250f, 250f);
		GUI.DrawTexture(fromRect, this.arrow);
		GUI.matrix = matrix;
		GUI.skin = this.TachometerSkin;
		if (this.gearst > 0 && car.speed > 1f)
		{
			GUI.color = Color.green;
			GUI.Label(new Rect(175f, 185f, 250f, 250f), string.Empty + this.gearst);
		}
		else if (car.speed > 1f)
		{
			GUI.color = Color.red;
			GUI.Label(new Rect(175f, 185f, 250f, 250f), "R");
		}
		else
		{
			GUI.Label(new Rect(175f, 185f, 250f, 250f), "N");
		}
		// The font size is written into the shared label style, so it stays at the last value, 15,
		// into the next frame.
		GUI.skin.label.fontSize = 25;
		GUI.color = new Color(0f, 0f, 0f, 0.5f);
		GUI.Label(new Rect(110f, 120f, 100f, 30f), "000");
		GUI.color = Color.yellow;
		GUI.Label(new Rect(110f, 120f, 100f, 30f), ((int)car.speed).ToString());
		GUI.skin.label.fontSize = 15;
		GUI.Label(new Rect(120f, 150f, 100f, 30f), "KM/H");
		GUI.EndGroup();
		GUI.matrix = backup;
	}
}
