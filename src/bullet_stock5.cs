/*
 * Ammo slot 5 is shown once World_master.Bullet_Max is at least 5, and it is full when
 * Bullet_count is at least 5. With Max 8 and count 5, this slot is the last full one.
 */
using UnityEngine;

public class bullet_stock5 : MonoBehaviour {
	//  SpriteRender の入れ物
	SpriteRenderer MainSpriteRenderer;

	//  空砲、実砲の入れ物
	public Sprite emptySprite;
	public Sprite fullSprite;

	void Start () {
		MainSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
	}

	void Update () {
		if(World_master.Bullet_Max >= 5){
			GetComponent<Renderer> ().enabled = true;
		} else {
			GetComponent<Renderer> ().enabled = false;
		}
		if(World_master.Bullet_count >= 5){
			MainSpriteRenderer.sprite = fullSprite;
		}else{
			MainSpriteRenderer.sprite = emptySprite;
		}
	}
}
