/*
 * Base class for all the scene tests. Its static constructor registers the scenes and points
 * PlayerPrefs at a file in the temp folder once. Each instance resets the host, clears prefs,
 * sends host output to log and seeds Random with 1 before the test body runs. The helpers wrap the
 * host and Shell commands, and they look objects up by name among active scene objects.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a fresh launch with empty PlayerPrefs and a seeded Random.</summary>
public abstract class GameTest
{
    /// <summary>
    /// Receives everything the host writes, so tests can assert on logged messages.
    /// </summary>
    protected readonly StringWriter log = new StringWriter();

    static GameTest()
    {
        Scenes.Register();
        PlayerPrefs.file = Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.txt");
    }

    protected GameTest()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        Host.Out = log;
        Random.InitState(1);
    }

    protected static void Load(string scene)
    {
        Host.Load(scene);
        // Runs one frame so the loaded scene has been through its first update before the test
        // checks it.
        Host.Frame();
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands) Shell.Do(command);
    }

    protected static T Find<T>(string name) where T : class => GameObject.Find(name)?.GetComponent<T>();

    protected static string TextOf(string name) => Find<Text>(name).text;

    /// <summary>
    /// Taps at the object's x and z. The invariant culture keeps the decimal point as a dot for the
    /// shell to parse.
    /// </summary>
    protected static void TapOn(GameObject go)
        => Do(string.Format(CultureInfo.InvariantCulture, "tap {0} {1}", go.transform.position.x, go.transform.position.z));

    /// <summary>
    /// False for objects that are inactive, destroyed, or not in the scene, because GameObject.Find
    /// skips them.
    /// </summary>
    protected static bool Shown(string name) => GameObject.Find(name) != null;

    protected static List<GameObject> Users() => Host.SceneObjects().Where(go => go.tag == "User").ToList();

    protected static Vector3[] Positions() => Users().Select(u => u.transform.position).ToArray();

    /// <summary>Runs frames until the condition holds, at most the given game seconds.</summary>
    protected static bool WaitFor(System.Func<bool> condition, float seconds)
    {
        // Runs at most seconds / Host.FrameTime frames, checking before each one. The final check
        // reports the state after the last frame.
        for (int i = 0; i < seconds / Host.FrameTime && !condition(); i++) Host.Frame();
        return condition();
    }
}
