// Stand-in for the Unity engine's rendering and animation: nothing is drawn. Renderers only keep
// whether they are enabled and in the main camera's view; the Animator keeps its bools and the
// state a trigger sets.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Behaviour
    {
        internal bool visible;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Sprite : Object
    {
    }

    public class Canvas : Behaviour
    {
    }

    public class Camera : Behaviour
    {
        // Half the width and height of the fixed view around the camera, in world units.
        static readonly Vector2 view = new Vector2(120f, 200f);

        public Color backgroundColor;

        public static Camera main => Engine.objects.Where(o => o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        // An enabled Renderer that leaves the view tells its scripts OnBecameInvisible.
        internal static void CheckVisibility()
        {
            Camera camera = main;
            if (camera == null)
            {
                return;
            }
            Vector2 centre = camera.transform.position;
            foreach (var renderer in Engine.objects.SelectMany(o => o.components.OfType<Renderer>()).ToList())
            {
                Vector2 at = renderer.transform.position;
                bool visible = renderer.enabled && Mathf.Abs(at.x - centre.x) <= view.x && Mathf.Abs(at.y - centre.y) <= view.y;
                if (renderer.visible && !visible)
                {
                    Engine.Send(renderer.gameObject, "OnBecameInvisible", null);
                }
                renderer.visible = visible;
            }
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        string state;
        float until;

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        // The triggered state lasts one second.
        public void SetTrigger(string name)
        {
            state = "Base Layer." + name;
            until = Time.time + 1f;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(Time.time < until ? state : null);
        }
    }

    public struct AnimatorStateInfo
    {
        readonly string state;

        internal AnimatorStateInfo(string state)
        {
            this.state = state;
        }

        public bool IsName(string name) => state == name;
    }
}
