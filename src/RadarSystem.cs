/*
 * Declares no members of its own; the player carries it for PlayerFire.
 */
using UnityEngine;

[System.Serializable]
public class RadarSystem : MonoBehaviour {
}
