/*
 * Gives each test a fresh game. The constructor runs before each test and resets the engine host.
 * It restores every public static field of staticScript from a snapshot taken once, seeds the
 * random generator and points saving at a new temporary folder. It also hooks Stage.Build to scene
 * loads. The static helpers then step frames and drive input.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new game: an empty scene, the example's prefabs and scene builder, and
/// staticScript at its first values.
/// </summary>
public abstract class GameTest
{
    protected const float dt = 1f / 60f;
    /// <summary>
    /// Declared before first, so it is already set when first's initializer calls Copy.
    /// </summary>
    static readonly MethodInfo clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
    static readonly Dictionary<FieldInfo, object> first = typeof(staticScript).GetFields(BindingFlags.Static | BindingFlags.Public).ToDictionary(f => f, f => Copy(f.GetValue(null)));

    static object Copy(object value)
    {
        // Arrays are cloned shallowly. A List<skillItems> gets new memberwise copies of its items.
        // Any other value is returned as it is.
        return value is Array a ? a.Clone() : value is List<skillItems> l ? l.Select(x => (skillItems)clone.Invoke(x, null)).ToList() : value;
    }

    protected GameTest()
    {
        EngineHost.Clear();
        foreach (var field in first)
        {
            // A copy is handed out, so a test that changes an array or list never changes the
            // snapshot.
            field.Key.SetValue(null, Copy(field.Value));
        }
        UnityEngine.Random.InitState(1);
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Stage.RegisterPrefabs();
        SceneManager.sceneLoaded += Stage.Build;
    }

    protected static void Run(float seconds)
    {
        // Run(1f) gives 60 frames, Run(0.1f) gives 6 and Run(dt) gives 1.
        EngineHost.Frames((int)Math.Round(seconds / dt), dt);
    }

    /// <summary>Presses a key for one frame.</summary>
    protected static void Press(KeyCode key)
    {
        Input.SetKey(key, true);
        EngineHost.Frame(dt);
        Input.SetKey(key, false);
    }

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    protected static float X(string name)
    {
        return GameObject.Find(name).transform.position.x;
    }

    protected static GameObject Trigger(string name, Vector3 position, Vector2 size, params Type[] types)
    {
        GameObject g = Stage.Make(name, null, position, types);
        Stage.Box(g, size, Vector2.zero, true);
        return g;
    }
}
