/*
 * Declares no members of its own; the battle scenes' rifle enemy carries it.
 */
using UnityEngine;

[System.Serializable]
public class PatrolBehavior : MonoBehaviour {
}
