// Stands in for the engine's standard-assets touch control (joystick and touch pad); the scripts only switch it on and off.
using UnityEngine;

public class FirstPersonControl : MonoBehaviour {
}
