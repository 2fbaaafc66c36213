using UnityEngine;

/// <summary>
/// Left door half of an opening gate, sliding left until it leaves every camera.
/// </summary>
public class GateOpener_L : MonoBehaviour
{
    private int xSpeed = -150;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        //フレーム数で移動速度を調整
        Vector2 position = transform.position;
        // Scaling by deltaTime keeps the slide at 150 units per second whatever the frame rate.
        position.x += this.xSpeed * Time.deltaTime;
        transform.position = position;
    }

    void OnBecameInvisible()
    {
        Destroy(gameObject);
    }
}
