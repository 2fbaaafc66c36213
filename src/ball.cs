/*
 * On each "Shot" hit the wall ball grows by 0.2 on both axes and tells adx2 to advance the music
 * through IRecieveMessage.next_bgm. Once x has reached 2.0, the next hit resets the scale to 1 and
 * spawns two Shot objects, 20 units to either side along the ball's right axis.
 */
using UnityEngine;
using UnityEngine.EventSystems;

// 壁用ボール

public class ball : MonoBehaviour {
	public GameObject Shot;
	public GameObject adx2;

	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}

	void OnCollisionEnter2D (Collision2D other) {
		if (other.gameObject.tag == "Shot") {
			Vector2 scale = transform.localScale;

				if (scale.x < 2.0f) {
					scale.x += 0.2f;
					scale.y += 0.2f;
					transform.localScale = scale;	// localScale は ベクトル型

					ExecuteEvents.Execute<IRecieveMessage> (adx2, null, (reciever, eventData) => reciever.next_bgm ());
					return;
				} else {
					scale.x = 1.0f;
					scale.y = 1.0f;
					transform.localScale = scale;	// localScale は ベクトル型

					Instantiate (Shot,transform.position + transform.right * 20f, transform.rotation);
					Instantiate (Shot,transform.position + transform.right * (-20f), transform.rotation);
				}
		}
	}
}
