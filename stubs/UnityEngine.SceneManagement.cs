// Stand-in for Unity's scene manager (namespace UnityEngine.SceneManagement): scenes are built by
// the example's registered builders, and a load asked for happens at the end of the frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        internal static readonly List<Action> scenes = new List<Action>();
        internal static int active = -1;
        internal static int pending = -1;

        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;

        public static Scene GetActiveScene() => new Scene { buildIndex = active };
    }
}
