using UnityEngine;
using UnityEngine.SceneManagement;

public class collisiondesign : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // The scene stays up for 5 seconds and then loads Title.
        Invoke("nextScene", 5.0f);

    }

    // Update is called once per frame
    void Update()
    {

    }
    void nextScene()
    {
        // シーン名Titleに遷移
        SceneManager.LoadScene("Title");
    }
}
