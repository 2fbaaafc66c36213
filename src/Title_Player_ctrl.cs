/*
 * Moves the player on the title screen with on-screen buttons, following the same down/up flag
 * pattern as the main-scene button controller but without shock gating, shots or damage. Start
 * resets the World_master game state for a new run. FixedUpdate checks the ground, applies
 * movement and jumps, and sets animator flags; Update reopens the jump latch once the button is
 * released. Entering a Finish trigger spawns the warp, hides and freezes the player, and loads the
 * "Main" scene one second later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Title_Player_ctrl : MonoBehaviour {
	private CriAtomSource atomSource;
	
	public float speed;					//プレイヤー速度
	public float jumppow;				//ジャンプ力
		
	bool left_push = false;				//左が押されてるかどうか。
	bool right_push = false;			//右が押されてるかどうか。
	bool jump_push = false;				//ジャンプが押されているかどうか。
	
	Animator animator;		
	public LayerMask groundLayer;		//地面レイヤー
	int movex;							//移動処理時に使うフラグ
	bool grounded;
	float h;	
	
	//プレイヤーの位置座標を取得
	public static float posx;			//プレイヤーのX座標
	public static float posy;			//プレイヤーのY座標
	
	public bool jump;					//連続ジャンプの防止
	public bool jumpkey;
	
	//ゲート
	public GameObject	warp;
	
	private bool facingRight = true;
	
	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
		atomSource = GetComponent<CriAtomSource>();
		
		// Resets the shared state before the main scene loads: Life to 100, and Depth,
		// CurrentMusic and combo to 0.
		World_master.Gameover    = false;
		World_master.Life        = 100;
		World_master.Depth       = 0;
		World_master.CurrentMusic= 0;
		World_master.combo 		 = 0;
	}
	
	// Update is called once per frame
	void Update () {		
		//ジャンプボタン開放
		if (!jump_push){
			jumpkey = false;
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
		
        //左移動
        if (left_push == true & right_push == false) {
            movex = -1;
            animator.SetBool("walk", true);
			GetComponent<Rigidbody2D>().velocity = new Vector2(movex * speed, GetComponent<Rigidbody2D>().velocity.y);
			// h persists after release, so the facing stays put while idle.
			h = -1;
        }
        //右移動
        else if (right_push == true & left_push == false) {
            movex = 1;
            animator.SetBool("walk", true);
			GetComponent<Rigidbody2D>().velocity = new Vector2(movex * speed, GetComponent<Rigidbody2D>().velocity.y);
			h = 1;
		}
		else {
            animator.SetBool("walk", false);
        }
		
        //ジャンプ
        if (jump_push == true & !jumpkey & grounded ) {
			GetComponent<Rigidbody2D>().AddForce(Vector2.up * jumppow,ForceMode2D.Force);
			animator.SetBool("jump", true);
			jump = true;
			jumpkey = true;
		}
		
		//アニメーションを指定
		if (!grounded){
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
		if ((h > 0 && !facingRight) || (h < 0 && facingRight)){
			// Switch the way the player is labelled as facing.
			facingRight = (h > 0);
		
			// Set the player's local scale to match the facing.
			Vector2 theScale = new Vector2(facingRight ? 1:-1, 1f);
			transform.localScale = theScale;
		}
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "Finish"){
			Instantiate(warp, transform.position, transform.rotation);
			// Freezing the body keeps the hidden player in place during the one-second wait.
			GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
			GetComponent<Renderer>().enabled = false;
			atomSource.Play(9);
			// Invoke looks up the method by name, so renaming nextScene would stop the scene
			// change.
			Invoke("nextScene",1.0f);
		}
    }
	
	private void nextScene(){
		SceneManager.LoadScene("Main");
	}
}
