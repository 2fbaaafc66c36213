/*
 * Moves the main-scene player by touch, entirely inside Update; FixedUpdate is empty. Only the
 * first touch is read. A new touch in the upper half of the screen jumps and fires a shot, and a
 * dragging touch in the lower half walks toward that side. Collisions never change Life. An enemy,
 * or a Ball_dead ball hit while in the shock state, ends the game directly. Any ball hit sets
 * Bullet_count to 0 and Scalper_status to 1.
 */
using UnityEngine;

public class Player_pad : MonoBehaviour {
	private CriAtomSource atomSource;
	
	public float speed = 50.0f;
	public float jumppow = 2000.0f;
	
	Animator animator;
	public LayerMask groundLayer;
	int movex;
	bool grounded;
	float h;
	
	//敵に衝突したときの処理
	public GameObject pdead;
	
	//弾
	public GameObject	Shot;
	
	//プレイヤーの位置座標を取得
	public static float posx;
	public static float posy;
	
	/// <summary>
	/// No separate latch: jumps need a fresh Began touch, and landing clears jump.
	/// </summary>
	public bool jump;
	
	private bool facingRight = true;
		
	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
		atomSource = GetComponent<CriAtomSource>();
		p_count.PC ++;	//プレイヤーが存在しているフラグ
	}
	
	// Update is called once per frame
	void Update () {		
		//プレイヤーの場所を登録
		Vector2	PPosition	=	this.transform.position;
		posx	=	PPosition.x;
		posy	=	PPosition.y;
		World_master.Playerx	=	PPosition.x;
		World_master.Playery	=	PPosition.y;
		
		//アニメーション取得
		AnimatorStateInfo animes = animator.GetCurrentAnimatorStateInfo(0);		
				
		//地面に接しているかのチェック
		bool c1 = Physics2D.Linecast(transform.position, transform.position - transform.up * 8, groundLayer);
		bool c2 = Physics2D.Linecast(transform.position + transform.right * 3, transform.position + transform.right * 3 - transform.up * 8, groundLayer);
        bool c3 = Physics2D.Linecast(transform.position - transform.right * 3, transform.position - transform.right * 3 - transform.up * 8, groundLayer);
		
		if (c1 || c2 || c3){
			grounded = true;
			jump = false;
		}else{
			grounded = false;
		}
		
		// With no touches, nothing below runs, so the walk flag and horizontal velocity stay as
		// they were.
		if (Input.touchCount > 0){
			//四面タップ：ジャンプ	左右タップ：移動
			Touch touch = Input.GetTouch(0);
			// Touch positions are in pixels from the bottom-left, so on a 1080-pixel-tall screen y
			// must exceed 540.
			if (  !jump & touch.phase == TouchPhase.Began & touch.position.y > (Screen.height * 0.5)  & grounded & !animes.IsName("Base Layer.shock"))	
			{
				GetComponent<Rigidbody2D>().AddForce(Vector2.up * jumppow,ForceMode2D.Force);
				atomSource.Play(5);
				animator.SetBool("jump", true);
				jump = true;
				
				//ショット発射
				Instantiate(Shot,transform.position	+	(transform.up * 20),	transform.rotation);
			} else 
			if (touch.phase == TouchPhase.Moved){
				// Lower-right quadrant: on a 1920-wide screen x must exceed 960. A touch exactly
				// on the midline matches neither branch.
				if ( touch.position.x > (Screen.width * 0.5)  &  (touch.position.y < (Screen.height * 0.5))  & !animes.IsName("Base Layer.shock"))	
				{
					movex = 1;
					animator.SetBool("walk", true);
					GetComponent<Rigidbody2D>().velocity = new Vector2(movex * speed, GetComponent<Rigidbody2D>().velocity.y);
					h = 1;
				}
				
				if ( touch.position.x < (Screen.width * 0.5)  &  (touch.position.y < (Screen.height * 0.5))  & !animes.IsName("Base Layer.shock"))	
				{
					movex = -1;
					animator.SetBool("walk", true);
					GetComponent<Rigidbody2D>().velocity = new Vector2(movex * speed, GetComponent<Rigidbody2D>().velocity.y);
					h = -1;
				}
			} else {
				animator.SetBool("walk", false);
			}
		}
		
		//アニメーションを指定
		if (!grounded & !animes.IsName("Base Layer.shock")){
			animator.SetBool("jump", true);
		}
		else{
			animator.SetBool("jump", false);
		}
		
		//反転
		hanten();
		
	}
	
	void FixedUpdate () {}
	
	//反転
	void hanten(){
		if ((h > 0 && !facingRight) || (h < 0 && facingRight)){
			// Switch the way the player is labelled as facing.
			facingRight = (h > 0);
			// Set the player's local scale to match the facing.
			Vector2 theScale = new Vector2(facingRight ? 1:-1, 1f);
			transform.localScale = theScale;
		}
	}
	
	//衝突
	void OnCollisionEnter2D(Collision2D other){
		
		// This is tested before the ball branch below retags, so the first hit on a Ball tags it
		// Ball_dead, and a later hit on a Ball_dead ball while in shock ends the game.
		if (animator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.shock") & other.gameObject.tag == "Ball_dead"){
			GetComponent<Renderer>().enabled = false;
			Instantiate(pdead, transform.position, transform.rotation);
			World_master.Gameover = true;
			GetComponent<BoxCollider2D>().enabled = false;
			GetComponent<CircleCollider2D>().enabled = false;
			GetComponent<Rigidbody2D>().gravityScale = 0;
		}
		
		//敵
		if (other.gameObject.tag == "Enemy" & GetComponent<Renderer>().enabled == true){
			GetComponent<Renderer>().enabled = false;
			Instantiate(pdead, transform.position, transform.rotation);
			World_master.Gameover = true;
			other.gameObject.tag = "Untagged";
			GetComponent<BoxCollider2D>().enabled = false;
			GetComponent<CircleCollider2D>().enabled = false;
			GetComponent<Rigidbody2D>().gravityScale = 0;
		}
		
		//ボール
		if (other.gameObject.tag == "Ball" | other.gameObject.tag == "Ball_dead"){
			animator.SetBool("jump", false);
			animator.SetTrigger("shock");
			// Cue 4 here, whereas the other player scripts play cue 3 on a hit.
			atomSource.Play(4);
			other.gameObject.tag = "Ball_dead";
			World_master.Bullet_count = 0;
			World_master.Scalper_status = 1;
		}
		
		//弾
		if (other.gameObject.tag == "Bullet"){
			animator.SetBool("jump", false);
			animator.SetTrigger("shock");
			atomSource.Play(4);
		}

	}
}
