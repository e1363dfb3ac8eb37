using UnityEngine;

public class Rotator : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 5 degrees each frame regardless of Time.timeScale, so pauses never stop it.
		transform.Rotate(new Vector3(0, 1, 0) * 5);
	}
}
