/*
 * Declares no members of its own; the battle scenes' machine-gun enemy carries it.
 */
using UnityEngine;

[System.Serializable]
public class PatrolBehavior2 : MonoBehaviour {
}
