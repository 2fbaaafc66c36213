using UnityEngine;

public class car_smoke : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Velocity is set every frame, so the smoke drifts up and left at a fixed rate whatever
        // else acts on it.
        GetComponent<Rigidbody2D>().velocity = new Vector2(-50, 50);
    }

    void dead()
    {
        Destroy(gameObject);
    }
}
