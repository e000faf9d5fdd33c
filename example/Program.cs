using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host: opens the "Start" scene, prints the screen, and plays typed commands, one a line.
/// </summary>
public static class Shell
{
    public static void Main()
    {
        Scenes.Register();
        Host.Load("Start");
        Host.Frame();
        Show();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            try { Do(line); }
            catch (FormatException) { Do("help"); }
            catch (IndexOutOfRangeException) { Do("help"); }
        }
    }

    /// <summary>Plays one command: click NAME, tap X Z, move X Z, wait SECONDS or show.</summary>
    public static void Do(string line)
    {
        string[] word = line.Trim().Split(' ', 2);
        string scene = Host.sceneName;
        switch (word[0])
        {
            case "click":
                Button button = Host.SceneObjects().Select(go => go.GetComponent<Button>())
                    .FirstOrDefault(b => b != null && (b.name == word[1] || Captions(b).FirstOrDefault() == word[1]));
                if (button == null) Host.Out.WriteLine("no button " + word[1]);
                else if (!button.interactable) Host.Out.WriteLine(word[1] + " can't be clicked");
                else
                {
                    button.onClick.Invoke();
                    Host.Frame();
                }
                break;
            case "tap":
                Input.mousePosition = Point(word[1]);
                Input.mouseDown = true;
                Host.Frame();
                Input.mouseDown = false;
                break;
            case "move":
                Transform player = GameObject.Find("Player")?.transform;
                if (player == null) Host.Out.WriteLine("no player to move");
                else
                {
                    Vector3 to = Point(word[1]);
                    player.position = new Vector3(to.x, player.position.y, to.y);
                    Host.Frame();
                }
                break;
            case "wait":
                Host.Run(float.Parse(word[1], CultureInfo.InvariantCulture));
                break;
            case "show":
                Show();
                return;
            default:
                Host.Out.WriteLine("commands: click NAME, tap X Z, move X Z, wait SECONDS, show, quit");
                return;
        }
        if (Host.sceneName == scene) return;
        Host.Frame();
        Show();
    }

    static Vector3 Point(string xz)
    {
        float[] v = xz.Split(' ').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
        return new Vector3(v[0], v[1], 0);
    }

    /// <summary>The texts on a button: its caption first, then any lit stars.</summary>
    static string[] Captions(Component c) => c.transform.Cast<Transform>()
        .Where(t => t.gameObject.activeInHierarchy && t.GetComponent<Text>() != null).Select(t => t.GetComponent<Text>().text).ToArray();

    public static void Show()
    {
        Host.Out.WriteLine("== " + Host.sceneName + " ==");
        Host.Out.WriteLine("main camera: " + (Camera.main?.name ?? "none"));
        foreach (GameObject go in Host.SceneObjects())
        {
            if (go.GetComponent<Text>() is Text text && go.transform.parent?.GetComponent<Button>() == null)
                Host.Out.WriteLine($"text {go.name}: {Short(text.text)}");
            if (go.GetComponent<Button>() is Button button)
                Host.Out.WriteLine($"button {go.name}{string.Concat(Captions(button).Select(c => " " + c))}: {(button.interactable ? "clickable" : "locked")}");
            if (go.GetComponent<Slider>() is Slider slider)
                Host.Out.WriteLine($"slider {go.name}: {slider.value:0} / {slider.maxValue:0}");
            if (go.tag == "User" || go.tag == "Player" || go.tag == "Coins" || go.tag == "WIFI" || go.transform.parent?.name == "Device")
                Host.Out.WriteLine($"{(go.tag == "Untagged" ? "device" : go.tag)} {go.name} at {go.transform.position}"
                    + (go.GetComponent<Animator>()?.state is string state ? " " + state : "")
                    + (go.transform.Find("Coin(Clone)") != null ? " with a coin overhead" : ""));
        }
    }

    static string Short(string text)
    {
        text = text.Replace("\n", " ");
        return text.Length > 70 ? text.Substring(0, 70) + "..." : text;
    }
}
