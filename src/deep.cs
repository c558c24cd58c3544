/*
 * Keeps this object across scene loads and signs the local user in once, ignoring the result.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class deep : MonoBehaviour {
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (this);
        Social.localUser.Authenticate(success =>
        {

        });
	}
}
