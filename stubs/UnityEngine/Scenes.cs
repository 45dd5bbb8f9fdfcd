// Stands in for the Unity engine, which can't run here: scene loading in build order, and the
// UI button that a scene wires to a script's public method.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        // Set by the host: the build's scenes in order, each building its objects as its scene file would.
        public static List<(string name, Action build)> build = new List<(string, Action)>();
        static Scene active = new Scene { buildIndex = -1 };
        static int pending = -1;

        public static Scene GetActiveScene() => active;
        public static void LoadScene(string name) => Load(build.FindIndex(s => s.name == name), name);
        public static void LoadScene(int buildIndex) => Load(buildIndex, "" + buildIndex);

        static void Load(int index, string scene)
        {
            if (index < 0 || index >= build.Count) Console.WriteLine("error: scene " + scene + " is not in the build");
            else pending = index;
        }

        // At the start of the frame after the request, the scene replaces every object.
        internal static void LoadPending()
        {
            if (pending < 0) return;
            active = new Scene { name = build[pending].name, buildIndex = pending };
            pending = -1;
            Engine.objects.Clear();
            build[active.buildIndex].build();
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public Action onClick;
    }
}
