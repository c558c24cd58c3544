using UnityEngine;

public class noeat : MonoBehaviour {
	spwaner S;
	int Speed;
	// Use this for initialization
	void Start () {
		S = GameObject.Find ("Spwaner").GetComponent<spwaner>();
		// The integer Range gives 2 to 5, slower than the good blocks' 3 to 8.
		Speed = Random.Range (2, 6);
	}
	
	// Update is called once per frame
	void Update () {
		if (S.SendBOOM()) {
			Destroy (gameObject);
		}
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
			// A bad block costs three points through addScore(false), and in rush mode also takes
			// 3 from the timer.
			p.addScore(false);
		}
	}
}
