using System.Collections;
using UnityEngine;

public class CutsceneManager : MonoBehaviour {
	public GameObject[] cutscenes;

	// shows the level's cutscene, and hides it again after the seconds
	public void StartCutscene(int number, float seconds)
	{
		StartCoroutine(PlayCutscene(cutscenes[number - 1], seconds));
	}
	IEnumerator PlayCutscene(GameObject cutscene, float seconds)
	{
		cutscene.SetActive(true);
		yield return new WaitForSeconds(seconds);
		cutscene.SetActive(false);
	}
}
