using UnityEngine;

public class gameplay : MonoBehaviour {
	// the bike chosen in the main menu
	public static int count;
}
