using UnityEngine;
using UnityEngine.UI;

public class RankingEnter : MonoBehaviour {
	void Start () {
	}

	// Update is called once per frame
	void Update () {	
		// The ranking canvas is shown only while interstitial_flag is true, checked every frame.
		if (World_master.interstitial_flag == true) {
			GetComponent<Canvas> ().enabled = true;	
		} else {
			GetComponent<Canvas> ().enabled = false;	
		}
	}
}
