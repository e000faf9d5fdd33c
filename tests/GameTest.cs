using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a fresh launch with empty PlayerPrefs and a seeded Random.</summary>
public abstract class GameTest
{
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
        Host.Frame();
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands) Shell.Do(command);
    }

    protected static T Find<T>(string name) where T : class => GameObject.Find(name)?.GetComponent<T>();

    protected static string TextOf(string name) => Find<Text>(name).text;
}
