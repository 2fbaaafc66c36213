using UnityEngine;

public class YourRecord : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Removed once it lies 500 units above the player, since the player only digs downward.
        if (transform.position.y > World_master.Playery + 500f)
        {
            Destroy(gameObject);
        }
    }
}
