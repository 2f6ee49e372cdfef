// Stands in for the engine's standard-assets touch control (joystick and touch pad). Of its movement it keeps
// only gravity: while enabled, the player falls back to the ground it started on, as after a gun's recoil.
using UnityEngine;

public class FirstPersonControl : MonoBehaviour {
	float ground;

	public virtual void Start() {
		ground = transform.position.y;
	}

	public virtual void Update() {
		Vector3 position = transform.position;
		position.y = ground;
		transform.position = position;
	}
}
