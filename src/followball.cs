using UnityEngine;

//  boss1をring に追従させる

public class followball : MonoBehaviour {
	public GameObject ring;

	void Start () {
	}

	// Update is called once per frame
	void Update () {
		Vector2 ballPos = transform.position;
		Vector3 ringPos = ring.transform.position;
		// Only the ring's x and y are followed; the Vector2 write sets z to 0.
		ballPos.y = ringPos.y;
		ballPos.x = ring.transform.position.x;
		transform.position = ballPos;
	}
}
