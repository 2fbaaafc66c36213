/*
 * Drives a boss from the shared World_master.Scalper_status. Status 1 puffs smoke every eighth
 * frame, and after three seconds it returns to 0 and retags the object "Ball". Status 2 fires one
 * bullet every half second until World_master.Bullet_count runs out. A "Shot" collision at status
 * 0 switches to status 2. Update calls StartCoroutine on every frame, so the isRunning flags make
 * each later call exit at once while a run is active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Scalper : MonoBehaviour {
	public GameObject smoke;
	public GameObject bullet;

	CriAtomSource atomSource;

	bool isRunning_bullet = false;

	bool isRunning_ball = false;

	void Start () {
	}

	void Update () {
		if (World_master.Gameover) {
			gameObject.tag = "Untagged";
		}
		switch (World_master.Scalper_status) {
		case 0:
			break;

		case 1:
			if (Time.frameCount % 8 == 0) {  //スモークの作成
				smoke_make ();
			}
			StartCoroutine ("Coroutine");
			break;

		case 2:		//　ダメージステータス
			StartCoroutine ("s_bullet");
			break;
		}
	}

	//   コルーチン bullet 
	IEnumerator s_bullet()
	{
		// コルーチンの重複防止
		if (isRunning_bullet)
		{
			// ソルーチン呼び出し以降に同じステータスが来たとしてもコルーチン内部の処理が走らないようにbreak
			yield break;
		}
		isRunning_bullet = true;

		// With the count already at 0, the loop is skipped and the status drops back to 0 within
		// the same Update call.
		while (World_master.Bullet_count > 0) {
			bullet_shoot ();
			yield return new WaitForSeconds (0.5f);
		}	

		isRunning_bullet = false;
		// A ball hit during the volley has already moved on to status 1, which is left to run.
		if (World_master.Scalper_status == 2) {
			World_master.Scalper_status = 0;
		}
	}

	// 塵をこっちの座標に出す。
	void smoke_make () {
		Instantiate (smoke, transform.position, transform.rotation);
	}

	//   コルーチン ball　
	IEnumerator Coroutine()
	{
		// コルーチンの重複防止
		if (isRunning_ball)
		{
			// ソルーチン呼び出し以降に同じステータスが来たとしてもコルーチン内部の処理が走らないようにbreak
			yield break;
		}
		isRunning_ball = true;

		yield return new WaitForSeconds (3f);
		World_master.Scalper_status = 0;
		gameObject.tag = "Ball";

		isRunning_ball = false;
	}

	// ボス子球　を出す。
	void bullet_shoot () {
		atomSource = GetComponent<CriAtomSource>();

		//再生
		atomSource.Play(2);

		Instantiate (bullet, transform.position, transform.rotation);
		World_master.Bullet_count--;
	}

	void OnCollisionEnter2D (Collision2D other) {
		if(World_master.Scalper_status == 0 & other.gameObject.tag == "Shot") {
			World_master.Scalper_status = 2;
		}
	}
}
