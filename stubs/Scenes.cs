// Stand-in for the Unity engine's scene management (UnityEngine.SceneManagement): a list of scenes
// in the build that the host sets; loading one makes it active and destroys the objects that
// DontDestroyOnLoad did not keep.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        static List<string> scenes;
        static int activeIndex;

        internal static void Reset() => SetScenesInBuild(0, "Main");

        /// The host's part: the scenes in the build, and the one that is active.
        public static void SetScenesInBuild(int active, params string[] names)
        {
            scenes = names.ToList();
            activeIndex = active;
        }

        public static int sceneCount => 1;
        public static int sceneCountInBuildSettings => scenes.Count;
        public static Scene GetActiveScene() => new Scene { name = scenes[activeIndex], buildIndex = activeIndex };
        public static void LoadScene(string name)
        {
            if (scenes.Contains(name)) LoadScene(scenes.IndexOf(name));
            else Debug.LogError("Scene '" + name + "' is not in the build");
        }

        public static void LoadScene(int buildIndex)
        {
            foreach (var g in Host.objects.Where(g => g.transform.parent == null && !g.keep).ToList()) Host.Destroy(g);
            activeIndex = buildIndex;
        }
    }
}
