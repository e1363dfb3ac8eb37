using UnityEngine;

public class BikeControl : MonoBehaviour {
}
