/*
 * Moves the player in the main scene using on-screen buttons. The public down/up methods set held
 * flags. FixedUpdate turns those flags into ground checks, horizontal velocity, a jump that also
 * fires a shot, animator flags and sprite flipping. Update does the per-frame work: level-up and
 * cloud-loss effects, publishing the position to statics and World_master, releasing the jump
 * latch, and the one-time death sequence once World_master.Life drops to zero. Collisions lower
 * Life and reset combo; they never kill directly, because Update sees the new Life on the next
 * frame.
 */
using UnityEngine;

public class Player_ctrl : MonoBehaviour {
	private CriAtomSource atomSource;
	
	public float speed = 50.0f;
	public float jumppow = 2000.0f;
	
	bool left_push = false;//左が押されてるかどうか。
	bool right_push = false;//右が押されてるかどうか。
	bool jump_push = false;//ジャンプが押されているかどうか。
	
	Animator animator;
	public LayerMask groundLayer;
	int movex;
	bool grounded;
	float h;
	
	//敵に衝突したときの処理
	public GameObject pdead;
	
	//弾
	public GameObject	Shot;
	
	public GameObject	Save;
	
	//レベルアップ
	public GameObject	levelup;
	
	//クラウド喪失
	public GameObject	cloudstop;
	
	//プレイヤーの位置座標を取得
	public static float posx;
	public static float posy;
	
	public bool jump;
	public bool jumpkey;
	
	private bool facingRight = true;
	
	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
		atomSource = GetComponent<CriAtomSource>();
		p_count.PC ++;	//プレイヤーが存在しているフラグ
	}
	
	// Update is called once per frame
	void Update () {
		//レベルアップエフェクト表示
		if ( World_master.current_level < World_master.Bullet_Max ){
			Instantiate(levelup, transform.position, transform.rotation);
			World_master.current_level	= World_master.Bullet_Max;
			atomSource.Play(8);
		}				
		//クラウド喪失エフェクト表示
		GameObject	cloud = GameObject.Find("Cloudstop(Clone)");
		// Finding by clone name means a new effect spawns only while no Cloudstop clone exists;
		// with combo at 50 or more, it respawns each time the previous clone is gone.
		if (cloud == null & World_master.combo > 49 ){
			Instantiate(cloudstop, transform.position, transform.rotation);
			atomSource.Play(10);
		}
		
		//プレイヤーの場所を登録
		Vector2	PPosition	=	this.transform.position;
		posx	=	PPosition.x;
		posy	=	PPosition.y;
		// Other scripts read the player position from here; posx/posy are static, so with several
		// instances the last one to update wins.
		World_master.Playerx	=	PPosition.x;
		World_master.Playery	=	PPosition.y;
		
		//ジャンプボタン開放
		if (!jump_push){
			jumpkey = false;
		}
		
		//KILLする
		if (World_master.Life <= 0 & !World_master.Gameover)
		{
			atomSource.Play(5);
			GetComponent<Renderer>().enabled = false;
			Instantiate(pdead, transform.position, transform.rotation);
			Instantiate (Save, transform.position, transform.rotation);
			World_master.Gameover = true;
			// Freezing the body, disabling both colliders and zeroing gravity leave the hidden
			// player inert after death.
			GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
			GetComponent<BoxCollider2D>().enabled = false;
			GetComponent<CircleCollider2D>().enabled = false;
			GetComponent<Rigidbody2D>().gravityScale = 0;
		}			
	}
	
	void FixedUpdate () {
		
		//着地しているかどうか判定
		bool c1 = Physics2D.Linecast(transform.position, transform.position - transform.up * 8, groundLayer);
		bool c2 = Physics2D.Linecast(transform.position + transform.right * 3, transform.position + transform.right * 3 - transform.up * 8, groundLayer);
        bool c3 = Physics2D.Linecast(transform.position - transform.right * 3, transform.position - transform.right * 3 - transform.up * 8, groundLayer);
		
		if (c1 || c2 || c3){
			grounded = true;
			jump = false;
		}else{
			grounded = false;
		}
		
		// Read once per step; while layer 0 is in "Base Layer.shock", walking, jumping and the
		// airborne animation are all suppressed.
		AnimatorStateInfo animes = animator.GetCurrentAnimatorStateInfo(0);
		
        //左移動
        if (left_push == true & right_push == false & !animes.IsName("Base Layer.shock")) {
            movex = -1;
            animator.SetBool("walk", true);
			// Only x is replaced; keeping y preserves gravity and any jump force.
			GetComponent<Rigidbody2D>().velocity = new Vector2(movex * speed, GetComponent<Rigidbody2D>().velocity.y);
			// h keeps the last direction after release, so hanten does not flip the sprite back
			// when idle.
			h = -1;
        }
        //右移動
        else if (right_push == true & left_push == false & !animes.IsName("Base Layer.shock")) {
            movex = 1;
            animator.SetBool("walk", true);
			GetComponent<Rigidbody2D>().velocity = new Vector2(movex * speed, GetComponent<Rigidbody2D>().velocity.y);
			h = 1;
		}
		else {
            animator.SetBool("walk", false);
        }
		
        //ジャンプ
        if (jump_push == true & !jumpkey & grounded & !animes.IsName("Base Layer.shock") & !World_master.Gameover) {
			GetComponent<Rigidbody2D>().AddForce(Vector2.up * jumppow,ForceMode2D.Force);
			atomSource.Play(4);
			animator.SetBool("jump", true);
			jump = true;
			jumpkey = true;
			
			//ショット発射
			Instantiate(Shot,transform.position	+	(transform.up * 20),	transform.rotation);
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
	
	//左移動
	public void left_movedown(){
		left_push = true;
	}
	
	public void left_moveup(){
		left_push = false;
	}
	
	//右移動
	public void right_movedown(){
		right_push = true;
	}

	public void right_moveup(){
		right_push = false;
	}

	//ジャンプ
	public void jump_movedown(){
		jump_push = true;
	}
	
	public void jump_up(){
		jump_push = false;
	}
	
	//反転
	void hanten(){
		// Flips only when the sign of h disagrees with facingRight; h of 0 changes nothing.
		// Assigning the Vector2 to localScale makes z equal to 0.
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
		//敵
		if (other.gameObject.tag == "Enemy"){
			World_master.Life = 0;
		}
		
		//ボール
		if (other.gameObject.tag == "Ball" | other.gameObject.tag == "Ball_dead"){
			animator.SetBool("jump", false);
			animator.SetTrigger("shock");
			atomSource.Play(3);
			other.gameObject.tag = "Ball_dead";
			World_master.Bullet_count = 0;
			World_master.Scalper_status = 1;
			World_master.Life -= 10;
			World_master.combo = 0;
		}
		
		//弾
		if (other.gameObject.tag == "Bullet"){
			animator.SetBool("jump", false);
			animator.SetTrigger("shock");
			atomSource.Play(3);
			// A bullet costs 1 Life, compared with 10 for a ball.
			World_master.Life --;
			World_master.combo = 0;
		}

	}

}
