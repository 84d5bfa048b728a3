using UnityEngine;

/// <summary>
/// The player's car; its race, speed and score button flags are the vehicle controller's.
/// </summary>
public class Player_Car : VehicleControl
{
}
