// Plain stand-in of the Unity engine: scene loading; the host registers what creates each scene.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement;

public enum LoadSceneMode { Single, Additive }

public struct Scene
{
    public int buildIndex { get; internal set; }
}

public static class SceneManager
{
    private static readonly Dictionary<int, Action> _scenes = new();
    internal static readonly List<(AsyncOperation op, int index, LoadSceneMode mode)> pending = new();
    private static int _active;

    public static void Register(int buildIndex, Action create) => _scenes[buildIndex] = create;

    public static void LoadScene(int sceneBuildIndex) => LoadSceneAsync(sceneBuildIndex, LoadSceneMode.Single);

    public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode)
    {
        AsyncOperation op = new();
        pending.Add((op, sceneBuildIndex, mode));
        return op;
    }

    public static Scene GetActiveScene() => new Scene { buildIndex = _active };

    // Loads activate in order, each once it is allowed.
    internal static void Activate()
    {
        while (pending.Count > 0 && pending[0].op.allowSceneActivation)
        {
            var (op, index, mode) = pending[0];
            pending.RemoveAt(0);
            if (mode == LoadSceneMode.Single)
            {
                foreach (GameObject g in Engine.world.Where(g => !g.kept && g.transform.parent == null).ToList()) Engine.Remove(g);
                _active = index;
            }
            op.isDone = true;
            _scenes[index]();
        }
    }
}
