using System.Diagnostics;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene and runs frames as Unity would.</summary>
public abstract class SceneTest
{
    protected SceneTest() { Engine.Reset(); }

    protected static string Scene { get { return SceneManager.GetActiveScene().name; } }

    protected static T Add<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }

    /// <summary>Sets a [SerializeField] private field, as the inspector would.</summary>
    protected static void Set(object script, string field, object value)
    {
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
    }

    /// <summary>A network prefab of that name in PhotonNetwork.PrefabCache.</summary>
    protected static GameObject NetworkPrefab(string name)
    {
        var prefab = new GameObject(name);
        prefab.AddComponent<PhotonView>();
        return PhotonNetwork.PrefabCache[name] = Engine.Prefab(prefab);
    }

    /// <summary>Presses a key (or "mouse 0") in one frame and releases it in the next.</summary>
    protected static void Press(string key)
    {
        Input.SetKey(key, true);
        Engine.Frame(0.1f);
        Input.SetKey(key, false);
        Engine.Frame(0.1f);
    }

    protected static void Frames(int count, float deltaTime = 0.1f)
    {
        for (int i = 0; i < count; i++) Engine.Frame(deltaTime);
    }

    /// <summary>Runs frames of 1/30 s until done() or 15 s of real time.</summary>
    protected static void FramesUntil(System.Func<bool> done)
    {
        var clock = Stopwatch.StartNew();
        while (!done() && clock.Elapsed.TotalSeconds < 15)
        {
            Engine.Frame(1 / 30f);
            Thread.Sleep(2);
        }
    }
}
