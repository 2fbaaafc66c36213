using UnityEngine;

public class gate_block : MonoBehaviour
{
    CriAtomSource atomSource;
    //星
    public GameObject Star;
    //粉々
    public GameObject Particle;
    //扉開く左
    public GameObject G_openL;
    //扉開く右
    public GameObject G_opneR;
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
        if (transform.position.y > World_master.Playery + 500f)
        {
            Destroy(gameObject);
        }
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        // Either a Ball or a Bullet hit opens the gate, spawning both door halves at the block's
        // position.
        if ((other.gameObject.tag == "Ball" | other.gameObject.tag == "Bullet") & !broken)
        {
            broken = true;
            //破壊音再生
            atomSource.Play();
            //扉が開く
            Instantiate(G_openL, transform.position, transform.rotation);
            Instantiate(G_opneR, transform.position, transform.rotation);


            //星表示
            Instantiate(Star, transform.position, transform.rotation);

            Instantiate(Particle, transform.position, transform.rotation);
            //ブロック破壊回数
            World_master.blokenblocks++;
            // This break counts toward the block total but, unlike a plain block, leaves the combo
            // unchanged.
            Destroy(gameObject, 0.2f);

        }

    }
}
