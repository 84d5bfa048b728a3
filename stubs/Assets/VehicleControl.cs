// Stand-in for the vehicle asset's car controller, with no driving model: it measures its car's
// speed in km/h from how far the car moved since the last frame, takes the gear from the speed
// (-1 going backward) and the engine RPM from the speed within that gear. The static button flags
// are the ones the game's scripts set.
using UnityEngine;

public class VehicleControl : MonoBehaviour
{
	public static bool hiderace_speedbtn;
	public static bool scorehide_btn;

	public float speed;
	public int currentGear;
	public float motorRPM;

	private const float GearSpan = 40f;
	private Vector3 lastPosition;

	void Start()
	{
		lastPosition = transform.position;
	}

	void Update()
	{
		if (Time.deltaTime == 0)
		{
			return;
		}
		Vector3 moved = transform.position - lastPosition;
		lastPosition = transform.position;
		speed = moved.magnitude / Time.deltaTime * 3.6f;
		currentGear = Vector3.Dot(moved, transform.forward) < 0 ? -1 : (int)Mathf.Clamp(1 + speed / GearSpan, 1, 5);
		motorRPM = 1000 + speed % GearSpan / GearSpan * 4000;
	}
}
