/*
 * Public methods for UI events, each loading one scene by name in place of the current one:
 * rank_menu, Title, depth or blocks.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TransitionButton : MonoBehaviour
{
    public void move_ranking()
    {
        SceneManager.LoadScene("rank_menu");
    }

    public void move_title()
    {
        SceneManager.LoadScene("Title");
    }

    public void move_depth()
    {
        SceneManager.LoadScene("depth");
    }

    public void move_blocks()
    {
        SceneManager.LoadScene("blocks");
    }
}
