// Stand-in for Unity: scene loading by build index, from the host's list of scene builders.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static List<Action> scenes = new List<Action>();
    internal static int next = -1;

    public static void LoadScene(int sceneBuildIndex)
    {
        next = sceneBuildIndex;
    }
}
