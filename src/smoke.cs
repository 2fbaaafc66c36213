using UnityEngine;

public class smoke : MonoBehaviour {

	void Start () {
	}

	// Update is called once per frame
	void Update () {	
	}

	// 塵の寿命
	void dead () {
		// Removes one smoke puff; in status 1 the boss spawns one every eighth frame.
		Object.Destroy (gameObject);
	}
}
