/*
 * Empty marker component; Keyring adds an object to the ring only if it has one.
 */
using UnityEngine;

public class Key : MonoBehaviour {
}
