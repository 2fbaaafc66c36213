using UnityEngine;

public class block : MonoBehaviour
{
    CriAtomSource atomSource;
    //星
    public GameObject Star;
    //粉々
    public GameObject Particle;
    // Set at the first break, so a hit in the 0.2 seconds before the object goes counts nothing.
    bool broken = false;

    // Use this for initialization
    void Start()
    {
        //atomSourceを取得
        atomSource = GetComponent<CriAtomSource>();

    }

    // Update is called once per frame
    void Update()
    {
        // Removed once it lies 500 units above the player, which keeps the scene small while
        // digging.
        if (transform.position.y > World_master.Playery + 500f)
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Both Bullet and Ball hits break the block and raise the count and combo; only the sound cue
    /// differs, 6 against 7.
    /// </summary>
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Bullet" & !broken)
        {
            broken = true;
            //破壊音
            atomSource.Play(6);
            //星表示
            Instantiate(Star, transform.position, transform.rotation);

            Instantiate(Particle, transform.position, transform.rotation);
            //ブロック破壊回数
            World_master.blokenblocks++;
            World_master.combo++;
            // The 0.2 second delay lets the break sound start before the object and its source go
            // away.
            Destroy(gameObject, 0.2f);

        }
        if (other.gameObject.tag == "Ball" & !broken)
        {
            broken = true;
            //破壊音
            atomSource.Play(7);
            //星表示
            Instantiate(Star, transform.position, transform.rotation);

            Instantiate(Particle, transform.position, transform.rotation);
            //ブロック破壊回数
            World_master.blokenblocks++;
            World_master.combo++;
            Destroy(gameObject, 0.2f);
        }
    }
}
