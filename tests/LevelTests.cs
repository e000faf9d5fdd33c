/*
 * Plays Level1 and other levels through Shell commands and the host clock. The tests check round
 * timing, the win screen's score, stars and unlock prefs, spawning and wandering, and what each
 * device costs and does. They also cover car hits with a fixed seed, rewarded ads, the player walk
 * started by a full power bar, and the result and pause buttons. Money, scores and times are
 * asserted as exact values from the scene's current tuning.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// Seed that these car-hit tests pass to Random.InitState so that a crash happens within 190
    /// seconds in Level1.
    /// </summary>
    const int CarHitSeed = 13;

    static ClickToSpawn Round => Find<ClickToSpawn>("Main Camera");

    static string Anim(GameObject user) => user.GetComponent<Animator>().state;

    /// <summary>
    /// True when firstCam is enabled and SecCam is disabled, which the tests expect after a win and
    /// after a walk ends.
    /// </summary>
    static bool MapListens => Find<CamOffOn>("CamOffOn").firstCam.enabled && !Find<CamOffOn>("CamOffOn").SecCam.enabled;

    /// <summary>
    /// Reads interactable for each named button in order. This throws if a button is not an active
    /// scene object.
    /// </summary>
    static bool[] Clickable(params string[] names) => names.Select(n => Find<Button>(n).interactable).ToArray();

    [Fact]
    public void Round_ends_with_score_best_stars_and_unlock_then_stops()
    {
        Load("Level1");
        Host.Run(3);
        Assert.Equal("150", TextOf("MoneyText"));
        // The timer text reads 186.98 after three seconds of play.
        Assert.Equal("186.98", TextOf("SecondText"));
        Assert.InRange(int.Parse(TextOf("ScoreText")), 2, 3);
        // The third argument compares to 2 decimal places.
        Assert.Equal(3f, Find<Slider>("PowerSlider").value, 2);
        // Level2 stays locked until the round is won.
        Assert.Equal(0, PlayerPrefs.GetInt("Level2"));
        Assert.True(WaitFor(() => Shown("Win"), 300));
        Assert.False(Shown("GamePanel"));
        Assert.False(Shown("Player"));
        Assert.True(MapListens);
        int score = int.Parse(TextOf("Score"));
        // A score of 200 to 299 earns two of the three stars shown below.
        Assert.InRange(score, 200, 299);
        Assert.Equal(score.ToString(), TextOf("HighScore"));
        Assert.Equal(new[] { true, true, false }, new[] { "Star1", "Star2", "Star3" }.Select(Shown));
        Assert.Equal(2, PlayerPrefs.GetInt("Level1_Star"));
        // Winning stores 1 under the next level's key.
        Assert.Equal(1, PlayerPrefs.GetInt("Level2"));
        int users = Users().Count;
        Vector3[] before = Positions();
        Host.Run(5);
        // After the win, users neither move nor spawn for five more seconds.
        Assert.Equal(before, Positions());
        Assert.Equal(users, Users().Count);
    }

    [Fact]
    public void A_lower_score_keeps_the_best_and_the_stars()
    {
        // A stored best of 999 and 3 stars are set before loading, so the new lower score must not
        // replace them.
        PlayerPrefs.SetFloat("Level1_highscore", 999);
        PlayerPrefs.SetInt("Level1_Star", 3);
        Load("Level1");
        Assert.True(WaitFor(() => Shown("Win"), 300));
        Assert.Equal("999", TextOf("HighScore"));
        Assert.Equal(999, PlayerPrefs.GetFloat("Level1_highscore"));
        Assert.Equal(3, PlayerPrefs.GetInt("Level1_Star"));
    }

    [Fact]
    public void The_last_level_unlocks_nothing_and_keeps_its_stars()
    {
        Load("Level20");
        Assert.True(WaitFor(() => Shown("Win"), 300));
        Assert.True(PlayerPrefs.GetFloat("Level20_highscore") > 0);
        // Level20 has no next level, so the Level21 key stays at its default 0.
        Assert.Equal(0, PlayerPrefs.GetInt("Level21"));
        Assert.Equal(2, PlayerPrefs.GetInt("Level20_Star"));
    }

    [Fact]
    public void Users_spawn_at_free_points_wander_and_break_the_handrail()
    {
        Load("Level1");
        GameObject first = Users().Single();
        Host.Frame();
        var points = GameObject.Find("spawn").transform.Cast<Transform>().ToList();
        // Exactly one spawn point reports people around it, and the first user's x matches that
        // point when rounded to a whole number.
        Transform taken = points.Single(p => p.GetComponent<SpawnPointDetector>().hasPeopleAround());
        Assert.Equal(taken.position.x, first.transform.position.x, 0);
        Host.Run(4);
        // Two more users have spawned by four seconds.
        Assert.Equal(3, Users().Count);
        Assert.True(WaitFor(() => !Shown("Handrail"), 60));
        Assert.Contains(Users(), u => Anim(u) == "Idle");
        Assert.Contains(Users(), u => Anim(u) == "Walk");
    }

    [Fact]
    public void Wifi_station_holds_users_who_pay_then_walk_on_and_it_goes()
    {
        Load("Level1");
        Host.Run(0.1f);
        GameObject user = Users().Single();
        Do("click WifiBtn");
        // While a device is being placed, all three buttons are disabled, the light is off and the
        // hint text is shown.
        Assert.Equal(new[] { false, false, false }, Clickable("WifiBtn", "HifiBtn", "SatelliteBtn"));
        Assert.Equal(0, Find<Light>("Light").intensity);
        Assert.True(Shown("wifiText"));
        TapOn(user);
        Host.Frame();
        Transform station = GameObject.Find("Device").transform.Cast<Transform>().Single();
        // A Wifi station sits at height 0. It costs 100, taking money from 150 to 50, and adds 10
        // to the score.
        Assert.Equal(0, station.position.y);
        Assert.Equal(50, Round.money);
        Assert.Equal("10", TextOf("ScoreText"));
        Assert.False(Shown("wifiText"));
        Assert.Equal(1, Find<Light>("Light").intensity);
        Host.Run(1.2f);
        // After 1.2 seconds the user is Happy, has paid 7 (50 to 57) and carries a cloned coin.
        Assert.Equal("Happy", Anim(user));
        Assert.Equal(57, Round.money);
        Assert.NotNull(user.transform.Find("Coin(Clone)"));
        Vector3 held = user.transform.position;
        // The user stays put until five seconds in and pays twice more: 57 + 7 + 7 + 7 = 78.
        Host.Run(3.8f);
        Assert.Equal(held, user.transform.position);
        Assert.Equal(78, Round.money);
        Host.Run(0.1f);
        Assert.Equal("Walk", Anim(user));
        // The implicit bool is false once the station is destroyed. It still stands at 5.1 seconds
        // and is gone by 5.25.
        Assert.True(station);
        Host.Run(0.15f);
        Assert.False(station);
    }

    [Fact]
    public void A_tap_on_an_object_tagged_Button_places_nothing()
    {
        Load("Level1");
        // The tap at 15 15 lands on an object tagged Button, so no device is placed and no money
        // is spent.
        Do("click WifiBtn", "tap 15 15");
        Assert.Empty(GameObject.Find("Device").transform.Cast<Transform>());
        Assert.Equal(150, Round.money);
        Assert.False(Shown("wifiText"));
        Host.Frame();
        // The Wifi button becomes clickable again one frame later.
        Assert.True(Find<Button>("WifiBtn").interactable);
    }

    [Fact]
    public void Prices_lock_and_unlock_the_three_buttons()
    {
        Load("Level1");
        // The ad adds 200, so the loop starts from 350.
        Do("click AdCoin");
        var seen = new System.Collections.Generic.List<string>();
        foreach (string device in new[] { "WifiBtn", "HifiBtn", "HifiBtn", "HifiBtn", "HifiBtn", "HifiBtn" })
        {
            Do("click " + device, "tap 100 100");
            Host.Frame();
            seen.Add(Round.money + ":" + string.Join(",", Clickable("WifiBtn", "HifiBtn", "SatelliteBtn")));
        }
        // Wifi costs 100 and each Hifi costs 50. The buttons show that Satellite needs more than
        // 200, Wifi needs at least 100, and Hifi needs at least 50.
        Assert.Equal(new[]
        {
            "250:True,True,True", "200:True,True,False", "150:True,True,False",
            "100:True,True,False", "50:False,True,False", "0:False,False,False",
        }, seen);
        // Clicking a disabled button changes nothing, but a message naming it appears in the log.
        Do("click HifiBtn");
        Assert.Contains("HifiBtn can't be clicked", log.ToString());
    }

    [Fact]
    public void Hifi_turns_users_back_once_a_second_and_goes_after_1s()
    {
        Load("Level1");
        Host.Run(0.1f);
        GameObject user = Users().Single();
        Do("click HifiBtn");
        TapOn(user);
        Transform hifi = GameObject.Find("Device").transform.Cast<Transform>().Single();
        // A Hifi placed on a user stands at height 3. It costs 50, leaving 100, and adds 15 to the
        // score one frame later.
        Assert.Equal(3, hifi.position.y);
        Assert.Equal(100, Round.money);
        Host.Frame();
        Assert.Equal("15", TextOf("ScoreText"));
        float heading = user.transform.rotation.eulerAngles.y;
        Host.Frame();
        // The user's heading flips by 180 degrees on the next frame, wrapped to 0 to 360: a
        // heading of 270 becomes 90. It is unchanged half a second later.
        Assert.Equal((heading + 180) % 360, user.transform.rotation.eulerAngles.y);
        Host.Run(0.5f);
        Assert.Equal((heading + 180) % 360, user.transform.rotation.eulerAngles.y);
        Assert.True(hifi);
        Host.Run(0.5f);
        // The Hifi still exists at about 0.5 seconds and is destroyed by about 1 second.
        Assert.False(hifi);
    }

    [Fact]
    public void Satellite_makes_every_user_happy_and_earning_for_2s()
    {
        Load("Level1");
        Host.Run(4);
        // The ad takes money to 350, and the Satellite spends 250 of it, leaving 100.
        Do("click AdCoin", "click SatelliteBtn");
        Assert.True(Shown("csEffect"));
        Assert.Equal(100, Round.money);
        Assert.Equal(3, Users().Count);
        Assert.All(Users(), u => Assert.Equal("Happy", Anim(u)));
        Host.Run(1.5f);
        // Within 1.5 seconds each of the three users pays 7 once.
        Assert.Equal(100 + 3 * 7, Round.money);
        Host.Run(0.6f);
        Assert.False(Shown("csEffect"));
        // By 2.1 seconds the effect is gone and no user is Happy.
        Assert.DoesNotContain(Users(), u => Anim(u) == "Happy");
    }

    [Fact]
    public void A_car_hit_kills_the_user_and_fails_the_round_unscored()
    {
        Random.InitState(CarHitSeed);
        Load("Level1");
        Assert.True(WaitFor(() => Shown("gameOver"), 190));
        Assert.Contains("sound: Car plays crash", log.ToString());
        Assert.Single(Users(), u => Anim(u) == "Dead");
        Assert.False(Shown("GamePanel"));
        Assert.False(Shown("Win"));
        // A failed round stores no best score, so the key reads its default 0.
        Assert.Equal(0, PlayerPrefs.GetFloat("Level1_highscore"));
        Vector3[] before = Positions();
        Host.Run(3);
        Assert.Equal(before, Positions());
    }

    [Fact]
    public void Rewarded_videos_add_time_resume_play_and_add_coins()
    {
        Random.InitState(CarHitSeed);
        Load("Level1");
        Do("click AdCoin");
        // Starting from 150, the rewarded ad adds 200.
        Assert.Contains("ad: showing rewardedVideo", log.ToString());
        Assert.Equal(350, Round.money);
        Assert.True(WaitFor(() => Shown("gameOver"), 190));
        float left = Round.gameTime;
        Do("click AddTime");
        Assert.False(Shown("gameOver"));
        // AddTime adds 10 seconds to gameTime and hides the game over screen.
        Assert.Equal(left + 10, Round.gameTime);
        Vector3[] frozen = Positions();
        Host.Run(3.9f);
        Assert.Equal(frozen, Positions());
        Host.Run(0.2f);
        // Users stay frozen for 3.9 seconds after resuming and have moved by 4.1 seconds, as with
        // Play More in Endless.
        Assert.NotEqual(frozen, Positions());
        float time = Round.gameTime;
        Round.addpoint();
        Assert.Equal(time + 1, Round.gameTime);
    }

    [Fact]
    public void A_skipped_or_failed_video_grants_nothing()
    {
        Load("Level1");
        // nextResult is set before each click to choose how the next ad ends.
        UnityEngine.Advertisements.Advertisement.nextResult = UnityEngine.Advertisements.ShowResult.Skipped;
        Do("click AdCoin");
        UnityEngine.Advertisements.Advertisement.nextResult = UnityEngine.Advertisements.ShowResult.Failed;
        Do("click AdCoin");
        Assert.Equal(150, Round.money);
        Assert.Contains("Player Skip AD", log.ToString());
        Assert.Contains("Player Don't Watch The AD", log.ToString());
    }

    [Fact]
    public void Full_power_bar_starts_a_walk_that_a_wifi_pickup_ends()
    {
        Load("Level1");
        Slider power = Find<Slider>("PowerSlider");
        // The bar's maximum rises from its earlier value to 200 once it has filled.
        Assert.True(WaitFor(() => power.maxValue > 100, 120));
        Assert.Equal(200, power.maxValue);
        // If gameTime only counted down from 190, gameTime plus the elapsed Time.time minus 190
        // would be 0. By the time the bar fills, it stands 22.9 to 30.1 above that.
        Assert.InRange(Round.gameTime + Time.time - 190, 22.9f, 30.1f);
        // During the walk there is no main camera, and PlayerCam both renders and listens.
        Assert.Null(Camera.main);
        Assert.True(Find<Camera>("PlayerCam").enabled && Find<AudioListener>("PlayerCam").enabled);
        Assert.False(Find<AudioListener>("Main Camera").enabled);
        Assert.True(Shown("joystick") && Shown("Player") && Shown("Coin1") && Shown("Wifi1") && Shown("Wifi2"));
        Assert.False(Shown("BTN"));
        Vector3[] frozen = Positions();
        int money = Round.money;
        // Walking to 3, -15 collects Coin1 for one coin, and walking to -12, -15 collects Wifi1.
        Do("move 3 -15");
        Assert.Equal(money + 1, Round.money);
        Assert.False(Shown("Coin1"));
        Do("move -12 -15");
        Assert.False(Shown("Wifi1"));
        Host.Run(5.9f);
        Assert.True(Shown("Player"));
        // Users stay frozen for most of the six-second walk.
        Assert.Equal(frozen, Positions());
        Host.Run(0.2f);
        // By 6.1 seconds the walk has ended: the player, joystick and remaining Wifi pickup are
        // gone and the map camera is back.
        Assert.False(Shown("Player") || Shown("joystick") || Shown("Wifi2"));
        Assert.True(Shown("BTN"));
        Assert.Equal("Main Camera", Camera.main.name);
        Assert.True(MapListens);
        Host.Run(0.5f);
        Assert.NotEqual(frozen, Positions().Take(frozen.Length));
    }

    [Fact]
    public void Result_buttons_pause_continue_restart_next_and_menu()
    {
        Load("Level1");
        Do("click Pause");
        // Pause sets timeScale to 0, so the timer text does not change during a one-second wait.
        Assert.Equal(0, Time.timeScale);
        string seconds = TextOf("SecondText");
        Do("wait 1");
        Assert.Equal(seconds, TextOf("SecondText"));
        Do("click Continue");
        Assert.Equal(1, Time.timeScale);
        Assert.True(WaitFor(() => Shown("Win"), 300));
        Do("click Pause", "click Restart");
        // Restart sets timeScale back to 1, counts one restart in NumOfTime and reloads Level1
        // without the win screen.
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("NumOfTime"));
        Assert.Equal("Level1", Host.sceneName);
        Assert.False(Shown("Win"));
        Assert.True(WaitFor(() => Shown("Win"), 300));
        Do("click Next");
        Assert.Equal("Level2", Host.sceneName);
        Assert.True(WaitFor(() => Shown("Win") || Shown("gameOver"), 300));
        // Level2 may end either way, and both the Menu and Quit buttons lead to Start.
        Do(Shown("Win") ? "click Menu" : "click Quit");
        Assert.Equal("Start", Host.sceneName);
    }

    [Fact]
    public void Stop_all_shows_its_buttons_briefly_and_the_object_logs_a_click()
    {
        Load("Level1");
        Assert.False(Shown("StopWifi") || Shown("StopHifi"));
        Do("click StopAll");
        Assert.True(Shown("StopWifi") && Shown("StopHifi"));
        // StopHifi hides before 0.45 seconds and StopWifi by 1 second.
        Host.Run(0.45f);
        Assert.True(Shown("StopWifi"));
        Assert.False(Shown("StopHifi"));
        Host.Run(0.55f);
        Assert.False(Shown("StopWifi"));
        Do("tap 15 15");
        // A tap at 15 15 after that logs the click message.
        Assert.Contains("Clicked Stopall user", log.ToString());
    }
}
