/*
 * When an object tagged Player touches it, plays its sound, spawns a particle effect, sends
 * next_bgm through the event system to the object named "01(CriAtomSource)" and is destroyed 0.2
 * seconds later. Each frame it also removes itself once it sits more than 500 units above
 * World_master.Playery.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class m_block : MonoBehaviour
{
    CriAtomSource atomSource;
    //粉々
    public GameObject Particle;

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
        if (other.gameObject.tag == "Player")
        {
            //破壊音
            atomSource.Play();
            Instantiate(Particle, transform.position, transform.rotation);
            var bgmObject = GameObject.Find("01(CriAtomSource)");
            ExecuteEvents.Execute<IRecieveMessage>(bgmObject, null, (reciever, eventData) => reciever.next_bgm());

            Destroy(gameObject, 0.2f);

        }

    }
}
