/*
 * Pushes itself right once at start; after any collision it freezes its body and then spawns smoke
 * 6 units along its up axis on every 16th frame.
 */
using UnityEngine;

public class car : MonoBehaviour
{
    public GameObject smoke;
    bool flag = false;
    // Use this for initialization
    void Start()
    {
        GetComponent<Rigidbody2D>().AddForce(Vector2.right * 3000);
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.frameCount % 16 == 0 && flag)
        {
            Instantiate(this.smoke, transform.position + transform.up * 6, transform.rotation);
        }
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        flag = true;
        GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
    }

}
