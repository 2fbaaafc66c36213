/*
 * Shows the full sprite while World_master.Bullet_count is above 0 and the empty one otherwise;
 * unlike the other slots, it is never hidden.
 */
using UnityEngine;

public class bullet_stock1 : MonoBehaviour {
	//  SpriteRender の入れ物
	SpriteRenderer MainSpriteRenderer;

	//  空砲、実砲の入れ物
	public Sprite emptySprite;
	public Sprite fullSprite;

	void Start () {
		MainSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
	}

	void Update () {
		if(World_master.Bullet_count > 0){
			MainSpriteRenderer.sprite = fullSprite;
		}else{
			MainSpriteRenderer.sprite = emptySprite;
		}
	}
}
