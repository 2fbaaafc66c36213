// Stand-in for the Unity engine's UI components: they only keep what the scripts write.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1f;
    }

    public class InputField : Behaviour
    {
        public string text = string.Empty;
    }
}
