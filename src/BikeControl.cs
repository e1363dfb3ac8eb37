/*
 * A bike touching the current checkpoint sets the level-up flag; any other touch goes to
 * GameManager.DinoFunction.
 */
using UnityEngine;

public class BikeControl : MonoBehaviour {
	private GameManager GM;

	void OnTriggerEnter (Collider other)
	{
		GM = FindObjectOfType(typeof(GameManager)) as GameManager;
		if (other.gameObject == GM.check_points[GM.count])
		{
			GM.levelup = true;
		}
		else
		{
			GM.DinoFunction(other.gameObject);
		}
	}
}
