/*
 * A boss bullet fixes its heading toward the object named "Player" once, on Start, then moves
 * about 2 units per physics step along that angle. It is destroyed on any collision, or when it
 * strays more than 300 units from World_master.Playery vertically, or past x = ±200.
 */
using UnityEngine;

// ボス用球

public class bullet : MonoBehaviour {
	Transform target;
	float rad;
	Vector2 speed = new Vector2 (2.0f, 2.0f);  
	Vector2 Position;

	void Start () {
		target = GameObject.Find ("Player").transform;
		rad = Mathf.Atan2 (target.position.y - transform.position.y, target.position.x - transform.position.x);
		Vector3 relativePos = target.position - transform.position;
		relativePos = relativePos.normalized;
		// Turns the sprite's up axis toward the player for display only; the movement uses rad,
		// not this rotation.
		transform.rotation = Quaternion.FromToRotation (Vector3.up, relativePos);
	}

	void FixedUpdate() {

		Position = transform.position;
		Position.x += speed.x * Mathf.Cos (rad);
		Position.y += speed.y * Mathf.Sin (rad);
		transform.position = Position;
	}

	// Update is called once per frame
	void Update () {
		Vector2 cpos = transform.position;
		if (cpos.y > World_master.Playery + 300) {
			Object.Destroy (gameObject);
		}
		if (cpos.y < World_master.Playery - 300) {
			Object.Destroy (gameObject);
		}
		if (cpos.x > 200f) {
			Object.Destroy (gameObject);
		}
		if (cpos.x < -200f) {
			Object.Destroy (gameObject);
		}
	}

	void OnCollisionEnter2D (Collision2D other) {
		Object.Destroy (gameObject);
	}
}
