// Stand-in for the Unity engine: scene loading, with scenes that the host's side builds in code.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string pending;

        /// <summary>
        /// The host's side: the builder makes the scene's objects and sets their fields.
        /// </summary>
        public static void Register(string sceneName, Action build)
        {
            builders[sceneName] = build;
        }

        /// <summary>
        /// At the end of the frame the scene's objects are destroyed and the named scene is built.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            pending = sceneName;
        }

        internal static void Build()
        {
            if (pending == null)
            {
                return;
            }
            string sceneName = pending;
            pending = null;
            Engine.Clear();
            Engine.building = true;
            try
            {
                builders[sceneName]();
            }
            finally
            {
                Engine.building = false;
            }
            Engine.Print("loaded scene " + sceneName);
        }
    }
}
