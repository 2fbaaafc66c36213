/*
 * Moves the player on the title screen from the keyboard: arrow keys walk, space jumps, and the
 * Horizontal axis sets the facing. FixedUpdate does the ground test, movement, animation and jump.
 * Update reopens the jump latch when space is released. It fires no shots, handles no collisions
 * and writes no shared game state.
 */
using UnityEngine;

public class Title_Player_keybord : MonoBehaviour {
	private CriAtomSource atomSource;
	
	//プレイヤーの位置座標を取得
	public static float posx;
	public static float posy;

	public float speed = 50.0f;				//移動速度		
	public float jumppow = 2000.0f;			//ジャンプ力
	
	Animator animator;						//アニメーター
	public LayerMask groundLayer;			//地面レイヤー
	int movex;								//横移動
	bool grounded;							//接地判定
	
	public bool jump;						//ジャンプ中
	public bool jumpkey;					//ボタン押しっぱなし防止用
	
	private bool facingRight = true;
		
	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
		atomSource = GetComponent<CriAtomSource>();
	}
	
	// Update is called once per frame
	void Update () {	
		// GetKeyUp is true only on the release frame, which lets the next jump through.
		if (Input.GetKeyUp("space")){
			jumpkey = false;
		}
	}
	
	void FixedUpdate () {
		
		//プレイヤーの向きを操作
		hanten();
		
		//地面に接しているかのチェック
		bool		c1 = Physics2D.Linecast(transform.position, transform.position - transform.up * 8, groundLayer);
		bool		c2 = Physics2D.Linecast(transform.position + transform.right * 4, transform.position + transform.right * 4 - transform.up * 8, groundLayer);
        bool		c3 = Physics2D.Linecast(transform.position - transform.right * 4, transform.position - transform.right * 4 - transform.up * 8, groundLayer);
		
		if (c1 || c2 || c3){
			grounded = true;
		}else{
			grounded = false;
		}
		
		if (grounded){
			jump = false;
		}
		
		//プレイヤーの移動
        if (Input.GetKey("left")) {
            movex = -1;
            animator.SetBool("walk", true);
			GetComponent<Rigidbody2D>().velocity = new Vector2(movex * speed, GetComponent<Rigidbody2D>().velocity.y);
        }
        else if (Input.GetKey("right")) {
            movex = 1;
            animator.SetBool("walk", true);
			GetComponent<Rigidbody2D>().velocity = new Vector2(movex * speed, GetComponent<Rigidbody2D>().velocity.y);
		}
		else {
            animator.SetBool("walk", false);
        }
		
		if (!grounded){
			animator.SetBool("jump", true);
		}
		else{
			animator.SetBool("jump", false);
		}
		
		//ジャンプ
		if (!jump & !jumpkey & Input.GetKey("space") & grounded) {
			animator.SetBool("jump", true);
			jump = true;
			jumpkey = true;
			atomSource.Play(4);
			GetComponent<Rigidbody2D>().AddForce(Vector2.up * jumppow);
		}
    }
	
	void hanten(){
		//プレイヤーの向きを操作
		float h = Input.GetAxis("Horizontal");
		
		if ((h > 0 && !facingRight) || (h < 0 && facingRight)){
			// Switch the way the player is labelled as facing.
			facingRight = (h > 0);
			// Set the player's local scale to match the facing.
			Vector2 theScale = new Vector2(facingRight ? 1:-1, 1f);
			transform.localScale = theScale;
		}
	}
}
