/*
 * Each frame this object snaps to 18 units above "Player". Whenever World_master.combo is below
 * 49, it is scheduled for destruction one second later.
 */
using UnityEngine;

public class cloudstop : MonoBehaviour {
	void Start () {
	}

	// Update is called once per frame
	void Update () {	
		GameObject player = GameObject.Find ("Player");
		Vector2 cpos = transform.position;
		cpos.x = player.transform.position.x;
		cpos.y = player.transform.position.y + 18f;
		transform.position = cpos;
		if (World_master.combo < 49) {
			Object.Destroy (gameObject,1f);
		}
	}
}
