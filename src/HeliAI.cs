/*
 * Declares no members of its own; the level-one flow keeps it as aicoming.
 */
using UnityEngine;

[System.Serializable]
public class HeliAI : MonoBehaviour {
}
