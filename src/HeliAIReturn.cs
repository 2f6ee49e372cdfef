/*
 * Declares no members of its own; level one adds it switched off.
 */
using UnityEngine;

[System.Serializable]
public class HeliAIReturn : MonoBehaviour {
}
