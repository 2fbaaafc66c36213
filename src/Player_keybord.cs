/*
 * Moves the main-scene player from the keyboard, polling the arrow keys and space in every physics
 * step. FixedUpdate publishes the position, flips the sprite from the Horizontal axis, checks the
 * ground, sets velocity and animator flags, and on a jump fires a shot and adds upward force.
 * Update shows level-up and cloud-loss effects, clears the jump latch when space is released, and
 * runs the one-time death sequence when World_master.Life reaches zero. Collisions with enemies,
 * balls and bullets lower the shared Life and reset combo.
 */
using UnityEngine;

public class Player_keybord : MonoBehaviour {
	private CriAtomSource atomSource;
	
	public float speed = 50.0f;				//プレイヤーの移動速度
	public float jumppow = 2000.0f;			//ジャンプ力
	
	Animator animator;						//アニメーター
	public LayerMask groundLayer;			//地面レイヤー
	int movex;								//横移動
	bool grounded;							//接地判定
	
	int	current_level;						//レベルアップ判定用
	
	//敵に衝突したときの処理
	public GameObject	pdead;				//プレイヤー死亡エフェクト
	public GameObject	Shot;				//射撃
	public GameObject	levelup;			//レベルアップ
	public GameObject	cloudstop;			//クラウド喪失
	
	//プレイヤーの位置座標を取得
	public static float posx;
	public static float posy;
	
	public bool jump;						//ジャンプ中
	public bool jumpkey;					//ボタン押しっぱなし防止用
	
	private bool facingRight = true;
		
	// Use this for initialization
	void Start () {
		// Seeding current_level from Bullet_Max means no level-up effect on the first frame; only
		// later increases trigger it.
		current_level = World_master.Bullet_Max;
		animator = GetComponent<Animator>();
		atomSource = GetComponent<CriAtomSource>();
		
		p_count.PC ++;	//プレイヤーが存在しているフラグ
	}
	
	// Update is called once per frame
	void Update () {	
		//レベルアップエフェクト表示
		if ( current_level < World_master.Bullet_Max ){
			Instantiate(levelup, transform.position, transform.rotation);
			current_level	= World_master.Bullet_Max;
			atomSource.Play(8);
		}
		//クラウド喪失エフェクト表示
		GameObject	cloud = GameObject.Find("Cloudstop(Clone)");
		if (cloud == null & World_master.combo > 49 ){
			Instantiate(cloudstop, transform.position, transform.rotation);
			atomSource.Play(10);
		}
		
		// GetKeyUp is true only on the frame space is released, which reopens the jump latch.
		if (Input.GetKeyUp("space")){
			jumpkey = false;
		}
		
		// Setting Gameover inside the block limits the death sequence to a single run.
		if (World_master.Life <= 0 & !World_master.Gameover)
		{
			atomSource.Play(5);
			GetComponent<Renderer>().enabled = false;
			Instantiate(pdead, transform.position, transform.rotation);
			World_master.Gameover = true;
			GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
			GetComponent<BoxCollider2D>().enabled = false;
			GetComponent<CircleCollider2D>().enabled = false;
			GetComponent<Rigidbody2D>().gravityScale = 0;
		}			
	}
	
	void FixedUpdate () {
		//アニメーション取得
		AnimatorStateInfo animes = animator.GetCurrentAnimatorStateInfo(0);
		
		//プレイヤーの場所を登録
		Vector2	PPosition	=	this.transform.position;
		posx	=	PPosition.x;
		posy	=	PPosition.y;
		World_master.Playerx	=	PPosition.x;
		World_master.Playery	=	PPosition.y;
		
		//プレイヤーの向きを操作
		hanten();
		
		//地面に接しているかのチェック
		bool c1 = Physics2D.Linecast(transform.position, transform.position - transform.up * 8, groundLayer);
		bool c2 = Physics2D.Linecast(transform.position + transform.right * 4, transform.position + transform.right * 4 - transform.up * 8, groundLayer);
        bool c3 = Physics2D.Linecast(transform.position - transform.right * 4, transform.position - transform.right * 4 - transform.up * 8, groundLayer);
		
		if (c1 || c2 || c3){
			grounded = true;
		}else{
			grounded = false;
		}
		
		if (grounded){
			jump = false;
		}
		
		//プレイヤーの移動
        if (Input.GetKey("left") & !animes.IsName("Base Layer.shock")) {
            movex = -1;
            animator.SetBool("walk", true);
			GetComponent<Rigidbody2D>().velocity = new Vector2(movex * speed, GetComponent<Rigidbody2D>().velocity.y);
        }
        else if (Input.GetKey("right") & !animes.IsName("Base Layer.shock")) {
            movex = 1;
            animator.SetBool("walk", true);
			GetComponent<Rigidbody2D>().velocity = new Vector2(movex * speed, GetComponent<Rigidbody2D>().velocity.y);
		}
		else {
            animator.SetBool("walk", false);
        }
		
		// This runs before the jump test; on the step a jump fires, the jump block then sets
		// "jump" back to true.
		if (!grounded & !animes.IsName("Base Layer.shock")){
			animator.SetBool("jump", true);
		}
		else{
			animator.SetBool("jump", false);
		}
		
		//ジャンプ
		if (!jump & !jumpkey & Input.GetKey("space") & grounded & !animes.IsName("Base Layer.shock")) {
			atomSource.Play(4);
			animator.SetBool("jump", true);
			jump = true;
			jumpkey = true;
			
			//弾発射
			Instantiate(Shot,transform.position	+	(transform.up * 20),	transform.rotation);
			
			// AddForce without a mode uses ForceMode2D.Force for this one step.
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
			World_master.Life --;
			World_master.combo = 0;
		}
	}
}
