/*
 * Holds game-wide state in static fields and, each frame, builds rows of blocks below the player
 * as they fall. Awake and Update both raise Bullet_Max by tiers of blokenblocks, and Awake copies
 * the result into current_level. Update lowers Depth to the lowest Playery reached, places a
 * record marker near Max_depth * -10, and adds one row for every 16 units descended, choosing
 * block sets by Depth.
 */
using UnityEngine;

public class World_master : MonoBehaviour
{
	/// <summary>
	/// Static fields keep their values across scene loads.
	/// </summary>
	public static int Life = 100;
	public static string user_name;
	public static string NCMB_id;
	public static int My_rank;
	public static int My_rank2;
	public static int CurrentMusic;
	public static float Depth = 0f;
	public static int Bullet_count;
	public static int Bullet_Max = 1;
	public static int Scalper_status;
	public static int BupFlag;
	public static int Max_depth;
	public static int current_level;
	public static int combo = 0;
	public static float Playerx;
	public static float Playery;
	public static bool interstitial_flag;
	public static int blokenblocks;
	public static bool Gameover = false;

	public GameObject border;
	public GameObject[] prefabs0;
	public GameObject[] prefabs;
	public GameObject[] prefabs2;
	public GameObject[] prefabs3;
	public GameObject[] prefabs4;
	public GameObject[] prefabs5;
	public GameObject music;
	public GameObject your_rec;

	private int blockset_x;
	private int blockset_y;
	private int blockcount;
	/// <summary>
	/// Decremented once per row cell before the music check, so at least 34 cells pass between
	/// music blocks.
	/// </summary>
	private int musicblock_count = 33;

	void Awake () {
		// Tiers are tested highest first, so only the largest threshold met applies, e.g. 300
		// broken blocks gives 3; below 150 the existing value stays.
		if (blokenblocks >= 9192) {
			Bullet_Max = 8;
		} else if (blokenblocks >= 4096) {
			Bullet_Max = 7;
		} else if (blokenblocks >= 2048) {
			Bullet_Max = 6;
		} else if (blokenblocks >= 1024) {
			Bullet_Max = 5;
		} else if (blokenblocks >= 512) {
			Bullet_Max = 4;
		} else if (blokenblocks >= 256) {
			Bullet_Max = 3;
		} else if (blokenblocks >= 150) {
			Bullet_Max = 2;
		}
		current_level = Bullet_Max;
	}

	void Start () {
		
	}

	void Update () {
		GameObject Yourrecord = GameObject.Find ("YourRecord(Clone)");
		// Finding the clone by name stops duplicates; with Max_depth 200 the marker sits at y
		// -2000 and spawns once |Playery| exceeds 1500.
		if (Yourrecord == null && Max_depth*10 - Mathf.Abs(Playery)<500f) {
			Instantiate (your_rec, new Vector2 (97f, Max_depth * -10), Quaternion.identity);
		}
		if (blokenblocks >= 9192) {
			Bullet_Max = 8;
		} else if (blokenblocks >= 4096) {
			Bullet_Max = 7;
		} else if (blokenblocks >= 2048) {
			Bullet_Max = 6;
		} else if (blokenblocks >= 1024) {
			Bullet_Max = 5;
		} else if (blokenblocks >= 512) {
			Bullet_Max = 4;
		} else if (blokenblocks >= 256) {
			Bullet_Max = 3;
		} else if (blokenblocks >= 150) {
			Bullet_Max = 2;
		}
		// Depth only moves down, so the block tiers never revert to shallower sets.
		if (Depth > Playery) {
			Depth = Playery;
		}
		// At most one row is built per frame, so a fast fall catches up over several frames.
		if (Playery < blockset_y) {
			blockset_y -= 16;
			blockcount += 1;

			// Every 13th row (13, 26, …) is a single prefabs0 piece at the row centre, with no
			// borders.
			if (blockcount % 13 == 0) {
				Vector2 position = transform.position;
				position.x = blockset_x;
				position.y = blockset_y - 144f;
				transform.position = position;

				GameObject prefab = prefabs0 [Random.Range (0, prefabs0.Length)];
				Instantiate (prefab, transform.position, transform.rotation);
			} else {
				Vector2 position = transform.position;
				position.x = blockset_x;
				position.y = blockset_y - 144f;
				transform.position = position;

				Instantiate (border, transform.position + transform.right * -104, transform.rotation);
				Instantiate (border, transform.position + transform.right * 88, transform.rotation);

				// Covers 11 cells from -88 to 72, between the borders at -104 and 88.
				for (int x = -88; x < 73; x += 16) {
					musicblock_count -= 1;
					// A music block needs the counter below zero and a 1-in-10 roll; otherwise the
					// deepest matching Depth tier wins, e.g. -2500 uses prefabs3.
					if ((Random.Range (0, 10) == 0) && musicblock_count < 0) {
						Instantiate (music, transform.position + transform.right * x, transform.rotation);
						musicblock_count = 33;
					}else if (Depth < -4000f) {
						GameObject prefab = prefabs5 [Random.Range (0, prefabs5.Length)];
						Instantiate (prefab, transform.position + transform.right * x, transform.rotation);
					} else if (Depth < -3000f) {
						GameObject prefab = prefabs4 [Random.Range (0, prefabs4.Length)];
						Instantiate (prefab, transform.position + transform.right * x, transform.rotation);
					} else if (Depth < -2000f) {
						GameObject prefab = prefabs3 [Random.Range (0, prefabs3.Length)];
						Instantiate (prefab, transform.position + transform.right * x, transform.rotation);
					}
					else if (Depth < -1000f) {
						GameObject prefab = prefabs2 [Random.Range (0, prefabs2.Length)];
						Instantiate (prefab, transform.position + transform.right * x, transform.rotation);
					} else {
						GameObject prefab = prefabs [Random.Range (0, prefabs.Length)];
						Instantiate (prefab, transform.position + transform.right * x, transform.rotation);
					}
				}
			}
		}
	}
}
