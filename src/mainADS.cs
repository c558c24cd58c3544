/*
 * Initializes ads at startup. spawn_ads waits frame by frame until an ad is ready, then shows it
 * unless changeStarted was called while it waited.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;
using System.Collections.Generic;

public class mainADS : MonoBehaviour
{
	bool started;
	// Use this for initialization
	void Start () {
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
	}
	public void spawn_ads(){
		started = false;
		StartCoroutine(ShowAdWhenReady());
	}
	IEnumerator ShowAdWhenReady()
	{
		while (!Advertisement.IsReady()) {
			yield return null;
		}
		if (started == false) {
			Advertisement.Show();
		}
	}
	public void changeStarted(){
		started = true;
	}
}
