/*
 * Starts background music cue 0 on the attached CriAtomSource and keeps its playback handle.
 * Update spawns effect_obj whenever the playback's current block index changes. next_bgm and
 * rnd_bgm queue the next block and record it in World_master.CurrentMusic.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SoundMaster : MonoBehaviour,  IRecieveMessage
{
	private CriAtomSource atomSource;
	private CriAtomExPlayback playbackBGM;
	/// <summary>
	/// Starts at 0, so the effect spawns on the first frame only if playback is not at block 0.
	/// </summary>
	int cur_m;
	
	//エフェクト
	public  GameObject effect_obj;
	
	// Use this for initialization
	void Start ()
	{
		atomSource = GetComponent<CriAtomSource> ();
		playbackBGM = atomSource.Play (0);
	}

	// Update is called once per frame
	void Update ()
	{
		int next = playbackBGM.GetCurrentBlockIndex();
		if (cur_m != next){
			Instantiate ( effect_obj, transform.position, transform.rotation);
			cur_m = next;	
		}
	}
	
	public void next_bgm(){
		int block = playbackBGM.GetCurrentBlockIndex();
		// Advances to the following block with no upper bound applied here.
		block ++;
		World_master.CurrentMusic = block;
		playbackBGM.SetNextBlockIndex(block);
	}
	
	public void rnd_bgm(){
		int block = World_master.CurrentMusic;
		// Random.Range with ints excludes the max, giving 1 to 13; the loop rerolls until the
		// result differs from CurrentMusic.
		while (World_master.CurrentMusic == block){
			block = Random.Range(1,14);
		}
		World_master.CurrentMusic = block;
		playbackBGM.SetNextBlockIndex(block);
	}
	
}
