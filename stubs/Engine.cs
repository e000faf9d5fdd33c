// Stand-in for the rest of the Unity API the game's scripts call, not Unity itself: cameras,
// sound, lights, animation states, input, random numbers, time, logging, PlayerPrefs kept in a
// file, and scene loading.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Host.objects)
                    if (go.tag == "MainCamera" && go.inScene && go.activeInHierarchy && go.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }

        /// <summary>A top-down view: screen point (x, y) looks straight down on world (x, z).</summary>
        public Ray ScreenPointToRay(Vector3 position)
            => new Ray(new Vector3(position.x, transform.position.y, position.y), new Vector3(0, -1, 0));
    }

    public class AudioListener : Behaviour { }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Animator : Behaviour
    {
        public string state;

        public void Play(string stateName) => state = stateName;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public bool playOnAwake = true;

        public void Play() => PlayOneShot(clip);

        public void PlayOneShot(AudioClip clip)
        {
            if (!mute) Debug.Log("sound: " + name + " plays " + (clip == null ? "nothing" : clip.name));
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }

    public static class Input
    {
        /// <summary>Set by the host: where the pointer is and whether button 0 is held.</summary>
        public static Vector3 mousePosition;
        public static bool mouseDown;

        public static bool GetMouseButton(int button) => button == 0 && mouseDown;
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed) => generator = new System.Random(seed);

        public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
        public static int frameCount;
        public static float time => (float)Host.time;
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Out.WriteLine(message);
    }

    /// <summary>Saved to a file at once on every change, so values carry to the next launch.</summary>
    public static class PlayerPrefs
    {
        public static string file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-standin", "PlayerPrefs.txt");
        static Dictionary<string, object> values;
        static string loadedFrom;

        static Dictionary<string, object> Values()
        {
            if (values != null && loadedFrom == file) return values;
            values = new Dictionary<string, object>();
            loadedFrom = file;
            if (File.Exists(file))
                foreach (string line in File.ReadAllLines(file))
                {
                    string[] part = line.Split('\t');
                    values[part[0]] = part[1] == "int" ? int.Parse(part[2]) : (object)float.Parse(part[2], CultureInfo.InvariantCulture);
                }
            return values;
        }

        static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            var lines = new List<string>();
            foreach (var pair in values)
                lines.Add(pair.Key + "\t" + (pair.Value is int ? "int" : "float") + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
            File.WriteAllLines(file, lines);
        }

        static void Set(string key, object value)
        {
            Values()[key] = value;
            Save();
        }

        public static int GetInt(string key) => Values().TryGetValue(key, out object v) && v is int i ? i : 0;
        public static float GetFloat(string key) => Values().TryGetValue(key, out object v) && v is float f ? f : 0;
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);

        public static void DeleteKey(string key)
        {
            if (Values().Remove(key)) Save();
        }

        public static void DeleteAll()
        {
            Values().Clear();
            Save();
        }
    }

    public static class Application
    {
        public static string loadedLevelName => Host.sceneName;
        public static void LoadLevel(string name) => Host.RequestLoad(name);
        public static void LoadLevel(int index) => Host.RequestLoad(index);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Host.RequestLoad(sceneName);
        public static void LoadScene(int sceneBuildIndex) => Host.RequestLoad(sceneBuildIndex);
    }
}
