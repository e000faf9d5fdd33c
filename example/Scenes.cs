using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The host's part of the scenes: each builds its objects from the game's scripts and fills their
/// fields and button lists by name, as the editor's scene files would.
/// </summary>
public static class Scenes
{
    public const int EndlessIndex = 24;

    public static void Register()
    {
        Host.Register("Start", 0, Menu);
        for (int n = 1; n <= 20; n++)
        {
            Host.Register("Level" + n, n, () => Round(Kind.Level));
            Host.Register("WLevel" + n, EndlessIndex + n, () => Round(Kind.WLevel));
        }
        Host.Register("Endless", EndlessIndex, () => Round(Kind.Endless));
    }

    enum Kind { Level, WLevel, Endless }

    static void Menu()
    {
        Camera();
        var menu = Obj("Menu");
        var captions = new Dictionary<string, object>();
        foreach (string caption in new[] { "leaderboard", "levelmod", "Endlessmod", "SelectLevel", "SelectLevel2", "SelectLanguage", "quit", "HTP", "ATG", "HTPT", "ATGT" })
            captions[caption] = Label(menu, caption, "");
        Add<GetLanguage>(menu, captions);
        var sound = Obj("Sound");
        var music = Add<AudioSource>(Obj("Music", sound), new { clip = Clip("theme") });
        var sfx = Add<soundFX>(sound, new { Music = music, disable = Label(sound, "MusicOffIcon", "music off") });
        var buttons = new List<Button> { Btn(menu, "MusicToggle", sfx.MuteMusic) };
        var languages = Add<multilanguage>(Obj("Languages", menu));
        foreach (string name in new[] { "English", "Arabic", "France", "Thai", "China", "Spain" })
            buttons.Add(Btn(languages.gameObject, name, Handler(languages, name)));
        Add<ForAds>(Obj("Ads"));
        buttons.Add(Btn(menu, "EndlessMode", Add<LoadScene>(Obj("SceneLoader")).loadscene));
        buttons.AddRange(SelectPanel<LevelManager_Script, LevelManager_Script.level>(menu, "Level", (Text)captions["SelectLevel"]));
        buttons.AddRange(SelectPanel<WTLevelManager_Script, WTLevelManager_Script.level>(menu, "WLevel", (Text)captions["SelectLevel2"]));
        foreach (Button button in buttons) Add<ButtonSound>(button.gameObject, new { sound = Clip("click") });
    }

    /// <summary>A level-select panel, closed at load, opened by a menu button and closed by its back button.</summary>
    static Button[] SelectPanel<TManager, TLevel>(GameObject menu, string prefix, Text title) where TManager : Component where TLevel : new()
    {
        var panel = Obj(prefix + "Panel", menu);
        title.transform.SetParent(panel.transform);
        var prefab = Host.Prefab(Obj("levelButton", tag: "LevelButton"));
        Add<Button>(prefab);
        Add<LevelButtenNew>(prefab, new
        {
            LevelText = Label(prefab, "Text", ""),
            star1 = Label(prefab, "star1", "*", false),
            star2 = Label(prefab, "star2", "*", false),
            star3 = Label(prefab, "star3", "*", false),
        });
        var list = new List<TLevel>();
        for (int n = 1; n <= 20; n++)
            list.Add(Set(new TLevel(), new { LevelText = n.ToString(), Unlocked = n == 1 ? 1 : 0, IsInteractable = n == 1 }));
        Add<TManager>(panel, new { levelButton = prefab, Spacer = Obj("Spacer", panel).transform, LevelList = list });
        var back = Btn(panel, prefix + "Back", () => panel.SetActive(false));
        panel.SetActive(false);
        return new[] { Btn(menu, prefix + "Mode", () => panel.SetActive(true)), back };
    }

    /// <summary>A round's scene: a level, a second-set level or the endless round.</summary>
    static void Round(Kind kind)
    {
        T Of<T>(T level, T wlevel, T endless) => kind == Kind.Level ? level : kind == Kind.WLevel ? wlevel : endless;
        Type controller = Of(typeof(ClickToSpawn), typeof(WTClickToSpawn), typeof(ClikeToSpawnEG));
        Type user = Of(typeof(WifiUser), typeof(WTWIFIUser), typeof(endlesswifiuser));
        Type wifi = Of(typeof(WifiStation), typeof(WTWIFIStation), typeof(endwifi));
        Type hifi = Of(typeof(HifiStation), typeof(WTHIFIStation), typeof(Endhifi));
        string controllerField = Of("clicktospawn", "wtclicktospawn", "CTSEG");

        var camera = Camera();
        Box(Obj("Floor", y: -0.5f), 400, 1, 400, false);
        var light = Add<Light>(Obj("Light", y: 20));
        var device = Obj("Device");
        var music = Add<AudioSource>(Obj("Music"), new { clip = Clip("theme") });

        var spawn = Obj("spawn");
        foreach (var (x, z) in new[] { (-10, -10), (10, -10), (-10, 10), (10, 10) })
            Add<SpawnPointDetector>(Box(Obj("SpawnPoint", spawn, x, 0, z), 2, 2, 2, true));
        var coin = Host.Prefab(Obj("Coin"));
        var userPrefab = Host.Prefab(Obj("User", tag: "User"));
        Obj("CoinPlaceholder", userPrefab, y: 2.5f);
        Box(userPrefab, 1, 2, 1, false);
        Add<Rigidbody>(userPrefab);
        Add<Animator>(userPrefab);
        Set(userPrefab.AddComponent(user), new { Happy = Add<AudioSource>(userPrefab, new { clip = Clip("happy") }), coinPrefab = coin });
        var users = Obj("userList", active: kind != Kind.Endless);
        Add<UserHandle>(users, new { user = userPrefab, spawn });

        var station = Host.Prefab(Obj(kind == Kind.WLevel ? "WTWifiStation" : "WifiStation"));
        Box(Obj("Signal", station, tag: "Device"), 6, 4, 6, true).AddComponent(wifi);
        var speaker = Host.Prefab(Obj("Hifi"));
        Box(Obj("Speaker", speaker), 8, kind == Kind.Endless ? 32 : 8, 8, true).AddComponent(hifi);

        var canvas = Obj("Canvas");
        var panel = Obj("GamePanel", canvas, active: kind != Kind.Endless);
        var buttons = Obj("BTN", panel);
        var slider = Add<Slider>(Obj("PowerSlider", panel), new { maxValue = 100f });
        var win = Obj("Win", canvas, active: false);
        var over = Obj("gameOver", canvas, active: false);
        var effect = Label(null, "csEffect", "satellite beam", false).gameObject;
        Add<DestroySatt>(effect);
        var wifiText = Label(canvas, "wifiText", "", false);
        var hifiText = Label(canvas, "hifiText", "", false);
        var wifiBtn = Btn(buttons, "WifiBtn", null);
        var hifiBtn = Btn(buttons, "HifiBtn", null);
        var satelliteBtn = Btn(buttons, "SatelliteBtn", null);

        var main = Set(camera.gameObject.AddComponent(controller), new
        {
            PowerSlide = slider,
            wifiStationPrefab = station,
            hifi = speaker,
            Device = device,
            myLight = light,
            wifiText,
            hifiText,
            userList = users,
            csEffect = effect,
            Music = music,
            wifiBtn,
            hifiBtn,
            satelliteBtn,
            MoneyText = Label(panel, "MoneyText", ""),
            scoreText = Label(panel, "ScoreText", ""),
            Win = win,
            gameOver = over,
            GamePanel = panel,
            money = 150,
        });
        wifiBtn.onClick.AddListener(Handler(main, "onClickWifi"));
        hifiBtn.onClick.AddListener(Handler(main, "onClickHifi"));
        satelliteBtn.onClick.AddListener(Handler(main, "onClickSatellite"));
        if (kind != Kind.Endless) Set(main, new { secondText = Label(panel, "SecondText", "") });

        Component result = Obj("Results").AddComponent(Of(typeof(Results), typeof(WResult), typeof(Results)));
        var scores = Of(win, win, over);
        Set(result, new
        {
            scoreText = Label(scores, "Score", ""),
            highscoreText = Label(scores, "HighScore", ""),
            firststar = Label(scores, "Star1", "*", false),
            secoundstar = Label(scores, "Star2", "*", false),
            therdstar = Label(scores, "Star3", "*", false),
            star1 = 100f,
            star2 = 200f,
            star3 = 300f,
        });
        Set(main, new Dictionary<string, object> { [Of("result", "wresult", "results")] = result });
        Add<getLanguage2>(canvas, new
        {
            WiFiText = wifiText,
            HiFiText = hifiText,
            LevelCleared = Label(win, "LevelCleared", ""),
            ScoreText2 = Label(win, "ScoreLabel", ""),
            BestScore2 = Label(win, "BestLabel", ""),
        });
        Btn(win, "Menu", Handler(result, "BackToMainMenu"));
        Btn(win, "Restart", Handler(result, "ResetLevel"));
        Btn(win, "Next", Handler(result, "NextLevel"));
        Btn(panel, "Pause", Handler(result, "Puase"));
        Btn(panel, "Continue", Handler(result, "Cuntinoe"));
        Btn(over, "Quit", Handler(result, "BackToMainMenu"));
        if (kind == Kind.Level)
        {
            var ads = Add<ForAds>(Obj("Ads"), new { MAinCam = camera.gameObject });
            Btn(panel, "AdCoin", ads.ShowRewardAdCoin);
            Btn(over, "AddTime", ads.ShowRewardAdAddTime);
            Btn(over, "PlayMore", ads.ShowRewardAdPlayMore);
        }
        else
        {
            if (kind == Kind.WLevel) Btn(over, "AddTime", Handler(main, "addTime"));
            Btn(over, "PlayMore", Handler(main, "playmore"));
        }
        Btn(over, "Retry", Handler(result, kind == Kind.Endless ? "ResetendLevel" : "ResetLevel"));
        if (kind != Kind.WLevel)
        {
            var car = Box(Obj("Car", x: 0, z: 150), 4, 2, 2, false);
            Add<AudioSource>(car, new { clip = Clip("crash") });
            car.AddComponent(kind == Kind.Level ? typeof(CarBehavior) : typeof(endCarBehavior));
        }
        Add<Handrail>(Box(Obj("Handrail", x: -6), 1, 2, 4, true));

        var stopAll = Obj("StopAllButton", panel);
        var stopAllButton = Add<StopAllButton>(stopAll, new { wifi = Btn(stopAll, "StopWifi", null), hifi = Btn(stopAll, "StopHifi", null) });
        Btn(stopAll, "StopAll", stopAllButton.OnClik);
        Add<StopAllUser>(Box(Obj("StopAllUser", x: 15, z: 15, tag: "Button"), 2, 2, 2, false));

        var player = Obj("Player", x: 0, z: -15, tag: "Player");
        Add<CapsuleCollider>(player, new { size = new Vector3(1, 2, 1) });
        player.AddComponent<Rigidbody>();
        player.AddComponent<Animator>();
        var playerCam = Obj("PlayerCam", player, y: 3);
        var coins = Obj("coins");
        for (int i = 1; i <= 4; i++) Box(Obj("Coin" + i, coins, 3 * i, 0, -15, "Coins"), 1, 2, 1, true);
        var con = Add<CamOffOn>(Obj("CamOffOn"), new
        {
            MainCam = camera,
            PlayerCam = playerCam.AddComponent<Camera>(),
            firstCam = camera.GetComponent<AudioListener>(),
            SecCam = playerCam.AddComponent<AudioListener>(),
            Player = player,
            coins,
            Wifi1 = Box(Obj("Wifi1", x: -12, z: -15, tag: "WIFI"), 1, 2, 1, true),
            Wifi2 = Box(Obj("Wifi2", x: 12, z: 15, tag: "WIFI"), 1, 2, 1, true),
            BTN = buttons,
            joystick = Label(canvas, "joystick", "(joystick)"),
            PowerSlide = slider,
        });
        Set(con, new Dictionary<string, object> { [controllerField] = main });
        Set(player.AddComponent<playermotor>(), new Dictionary<string, object>
        {
            ["CON"] = con,
            ["Happy"] = Add<AudioSource>(player, new { clip = Clip("happy") }),
            ["coin"] = Add<AudioSource>(player, new { clip = Clip("coin") }),
            [controllerField] = main,
        });
    }

    static Camera Camera()
    {
        var go = Obj("Main Camera", y: 50, tag: "MainCamera");
        go.AddComponent<AudioListener>();
        return go.AddComponent<Camera>();
    }

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged", bool active = true)
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.SetParent(parent?.transform, false);
        go.transform.localPosition = new Vector3(x, y, z);
        go.SetActive(active);
        return go;
    }

    static Text Label(GameObject parent, string name, string text, bool active = true)
        => Add<Text>(Obj(name, parent, active: active), new { text });

    static Button Btn(GameObject parent, string name, UnityAction onClick)
    {
        var button = Obj(name, parent).AddComponent<Button>();
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }

    static UnityAction Handler(object target, string method) => (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, method);

    static GameObject Box(GameObject go, float x, float y, float z, bool trigger)
        => Add<Collider>(go, new { size = new Vector3(x, y, z), isTrigger = trigger }).gameObject;

    static AudioClip Clip(string name) => new AudioClip { name = name };

    static T Add<T>(GameObject go, object fields = null) where T : Component => Set(go.AddComponent<T>(), fields);

    /// <summary>Fills fields by name as the inspector does, turning a GameObject into the component a field wants and back.</summary>
    static T Set<T>(T target, object fields)
    {
        var values = fields as IDictionary<string, object> ?? new Dictionary<string, object>();
        if (fields != null && !(fields is IDictionary<string, object>))
            foreach (PropertyInfo p in fields.GetType().GetProperties()) values[p.Name] = p.GetValue(fields);
        foreach (var pair in values)
        {
            FieldInfo f = target.GetType().GetField(pair.Key, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            object value = pair.Value;
            if (f.FieldType == typeof(GameObject) && value is Component c) value = c.gameObject;
            else if (typeof(Component).IsAssignableFrom(f.FieldType) && value is GameObject go) value = go.GetComponent(f.FieldType);
            f.SetValue(target, value);
        }
        return target;
    }
}
