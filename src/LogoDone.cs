/*
 * Shows the opening scene for three seconds, then loads the scene at build index 1 asynchronously.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

public class LogoDone : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine (Logo_end ());
	}
	IEnumerator Logo_end(){
		yield return new WaitForSeconds (3f);
		SceneManager.LoadSceneAsync (1);
	}
}
