using UnityEngine;

public class Pfollow : MonoBehaviour
{
	public int Y;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
		GameObject player = GameObject.Find("Player");
		// Going through Vector2 drops z, so the position's z becomes 0.
		Vector2 temp = transform.position;
		temp.y = player.transform.position.y + Y;
		transform.position = temp;
    }
}
