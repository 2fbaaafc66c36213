// Stand-in for the Unity engine's scene loading: the host registers a builder for each scene name.
// A load asked for in a frame ends the scene's objects at the end of that frame; statics stay.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string pending;

        public static void Register(string sceneName, Action build)
        {
            builders[sceneName] = build;
        }

        public static void LoadScene(string sceneName)
        {
            pending = sceneName;
            if (!Engine.inFrame)
            {
                LoadPending();
            }
        }

        internal static void LoadPending()
        {
            if (pending == null)
            {
                return;
            }
            Action build = builders[pending];
            pending = null;
            Engine.Clear();
            build();
            Engine.AwakeAll();
        }
    }
}
