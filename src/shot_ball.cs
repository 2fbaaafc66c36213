using UnityEngine;

// 子球用スクリプト

public class shot_ball : MonoBehaviour {
	void Start () {
		// A single upward force of 1000 is applied at spawn in the default Force mode.
		GetComponent<Rigidbody2D>().AddForce(Vector2.up * 1000);
	}

	// Update is called once per frame
	void Update () {	
	}

	void OnCollisionEnter2D (Collision2D other) {
		Object.Destroy (gameObject);
	}

	void OnBecameInvisible(){  //画面を出たら削除
		Object.Destroy (gameObject);
	}
}
