// Stand-in for the AI car asset: a plain component whose `enabled` the game switches; it does not
// drive.
using UnityEngine;

public class SmartAICar2_3 : MonoBehaviour
{
}
