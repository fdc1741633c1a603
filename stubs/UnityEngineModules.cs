// Stand-in for the Unity engine's UI, event and scene modules.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class Image : Behaviour { public Sprite sprite; }
    public class Text : Behaviour { }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current = new();
        public GameObject currentSelectedGameObject;
    }
}

namespace UnityEngine.SceneManagement
{
    // Builds scenes with the builders the host registered.
    public static class SceneManager
    {
        public static Dictionary<string, Action> builders = new();
        public static string activeScene;

        /// <summary>
        /// Builds the new scene at once, unlike Unity, whose LoadScene completes on the next frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            GameObject.all.ToList().ForEach(g => g.Remove());
            activeScene = sceneName;
            builders[sceneName]();
        }

        public static void LoadScene(int buildIndex) => LoadScene(builders.Keys.ElementAt(buildIndex));
    }
}
