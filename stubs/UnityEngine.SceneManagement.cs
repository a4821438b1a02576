// Stand-in for the engine's scene manager (UnityEngine.SceneManagement). It knows no scenes: the
// player gives it the build list, and builds the scene that was asked for once a tap is handled.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static string[] scenesInBuild = new string[0];
        public static int activeBuildIndex;
        /// <summary>
        /// The build index asked for by the last load, or -1.
        /// </summary>
        public static int requestedBuildIndex = -1;

        public static void LoadScene(string sceneName)
        {
            LoadScene(Array.IndexOf(scenesInBuild, sceneName));
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            requestedBuildIndex = sceneBuildIndex;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = activeBuildIndex };
        }
    }
}
