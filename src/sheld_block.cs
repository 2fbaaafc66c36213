using UnityEngine;

public class sheld_block : MonoBehaviour
{
    CriAtomSource atomSource;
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
        if (transform.position.y > World_master.Playery + 500f)
        {
            Destroy(gameObject);
        }
    }


    /// <summary>
    /// A trigger rather than a collision, so bullets pass through; only a Bullet breaks it and adds
    /// to the block count.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Bullet" & !broken)
        {
            broken = true;
            //破壊音
            atomSource.Play();
            Instantiate(Particle, transform.position, transform.rotation);

            //ブロック破壊回数
            World_master.blokenblocks++;
            Destroy(gameObject, 0.2f);

        }

    }
}
