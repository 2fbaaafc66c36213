using UnityEngine;

public class levelup : MonoBehaviour {
	void Start () {
	}

	// Update is called once per frame
	void Update () {	
		GameObject player = GameObject.Find ("Player");
		Vector2 cpos = transform.position;
		cpos.x = player.transform.position.x;
		// Kept 12 units above the player; the Vector2 write sets z to 0.
		cpos.y = player.transform.position.y + 12f;
		transform.position = cpos;
		Object.Destroy (gameObject,5f);	//表示時間
	}
}
