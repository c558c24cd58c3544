/*
 * Switches scenes behind a loading screen: StartLoad runs a coroutine that hides every object in
 * keys, shows Loading, then loads the scene at the given build index asynchronously.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class switch_stage : MonoBehaviour
{
    [SerializeField] private GameObject[] keys;
    [SerializeField] private GameObject Loading;
    public void StartLoad(int num)
    {
        StartCoroutine(Load(num));
    }
    IEnumerator Load(int scene)
    {

        for (int a = 0; a < keys.Length; a++)
        {
            keys[a].SetActive(false);
        }
        Loading.SetActive(true);
        AsyncOperation async = SceneManager.LoadSceneAsync(scene);
        // Yields frame by frame until the load completes.
        while (!async.isDone)
        {
            yield return new WaitForEndOfFrame();
        }
    }
}
