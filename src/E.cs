using UnityEngine;

public class E : MonoBehaviour {
	private spwaner S;
	int Speed;
	// Use this for initialization
	void Start () {
		S = GameObject.Find ("Spwaner").GetComponent<spwaner>();
		// The integer Range excludes its upper bound, so speeds are 3 to 8.
		Speed = Random.Range (3, 9);
	}
	
	// Update is called once per frame
	void Update () {
		if (S.SendBOOM()) {
			Destroy (gameObject);
		}
		// Blocks move right and are removed once x reaches 12.
		if (12f <= gameObject.transform.position.x) {
			Destroy (gameObject);
		}
		gameObject.transform.Translate (Vector3.right * Time.deltaTime * Speed);
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		player p = other.GetComponent<player>();
		if (p != null)
		{
			// Destroying the pickup
			Destroy(gameObject);
			// A good block adds one point through addScore(true).
			p.addScore(true);
		}
	}
}
