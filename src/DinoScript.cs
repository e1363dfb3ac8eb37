/*
 * Empty MonoBehaviour with no members; the host attaches it to each dino.
 */
using UnityEngine;

public class DinoScript : MonoBehaviour {
}
