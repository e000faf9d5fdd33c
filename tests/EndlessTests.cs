/*
 * Plays the Endless scene through the shell commands and the host clock. The first test waits for
 * the first user and the game panel, places each device type and plays a walk. The other two seed
 * Random so that a car hit ends the round, then check the fail screen, the stored best score, and
 * the Play More and Retry buttons.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EndlessTests : GameTest
{
    /// <summary>
    /// Seed that the two car-hit tests pass to Random.InitState so that their run reaches a game
    /// over within the 60-second wait. LevelTests uses its own seed for its car-hit tests.
    /// </summary>
    const int CarHitSeed = 14;

    /// <summary>
    /// Looked up again on every use, so it gives null whenever Main Camera is not an active scene
    /// object.
    /// </summary>
    static ClikeToSpawnEG Round => Find<ClikeToSpawnEG>("Main Camera");

    /// <summary>
    /// Lists the live children of Device in the order they were parented, so Last() is the most
    /// recently placed device.
    /// </summary>
    static Transform[] Devices() => GameObject.Find("Device").transform.Cast<Transform>().ToArray();

    [Fact]
    public void Users_then_panel_appear_devices_place_and_the_walk_returns()
    {
        Load("Endless");
        // The two runs bracket the first appearance: at 7.9 seconds neither the user list nor the
        // panel is up, and at 8.1 seconds there is exactly one user.
        Host.Run(7.9f);
        Assert.False(Shown("userList") || Shown("GamePanel"));
        Host.Run(0.2f);
        GameObject user = Users().Single();
        Host.Run(3);
        Assert.True(Shown("GamePanel"));
        Assert.Equal("11", TextOf("ScoreText"));
        Do("click WifiBtn");
        // Taps at the user's x and z, which places the selected Wifi device there at height 0.
        TapOn(user);
        Assert.Equal(0, Devices().Single().position.y);
        Host.Run(1.1f);
        Assert.Equal("Happy", user.GetComponent<Animator>().state);
        Assert.Equal(57, Round.money);
        // A Hifi placed by a tap at 100 100 stands at y 15.
        Do("click HifiBtn", "tap 100 100");
        Assert.Equal(15, Devices().Last().position.y);
        // Money is set to 250 and a frame is run before the click, so the Satellite button can be
        // clicked; buying it spends all 250.
        Round.money = 250;
        Host.Frame();
        Do("click SatelliteBtn");
        Assert.Equal(0, Round.money);
        Assert.All(Users(), u => Assert.Equal("Happy", u.GetComponent<Animator>().state));
        Assert.True(WaitFor(() => Shown("Player"), 100));
        int money = Round.money;
        // Walking the player to 3, -15 collects one coin.
        Do("move 3 -15");
        Assert.Equal(money + 1, Round.money);
        // After the walk times out, the Player is gone and Main Camera is again Camera.main.
        Do("move 12 15", "wait 6.1");
        Assert.False(Shown("Player"));
        Assert.Equal("Main Camera", Camera.main.name);
        Vector3[] before = Positions();
        Host.Run(0.5f);
        // Only the users that existed before are compared, because users spawned during the half
        // second are added after them.
        Assert.NotEqual(before, Positions().Take(before.Length));
    }

    [Fact]
    public void A_car_hit_fails_the_round_records_the_score_and_play_more_resumes()
    {
        Random.InitState(CarHitSeed);
        Load("Endless");
        Assert.True(WaitFor(() => Shown("gameOver"), 60));
        Assert.Single(Users(), u => u.GetComponent<Animator>().state == "Dead");
        Assert.False(Shown("GamePanel"));
        Assert.True(Shown("Score") && Shown("HighScore"));
        // The results text shows the stored Level0 best score truncated to an int.
        Assert.Equal(((int)PlayerPrefs.GetFloat("Level0_highscore")).ToString(), Find<Results>("Results").scoreText.text);
        Assert.True(PlayerPrefs.GetFloat("Level0_highscore") > 11);
        Vector3[] frozen = Positions();
        Do("click PlayMore");
        Assert.False(Shown("gameOver"));
        // Users stay frozen for 3.9 seconds after Play More and have moved by 4.1 seconds.
        Host.Run(3.9f);
        Assert.Equal(frozen, Positions());
        Host.Run(0.2f);
        Assert.NotEqual(frozen, Positions());
    }

    [Fact]
    public void Retry_after_an_endless_fail_reloads_build_index_24()
    {
        Random.InitState(CarHitSeed);
        Load("Endless");
        Assert.True(WaitFor(() => Shown("gameOver"), 60));
        Do("click Retry");
        Assert.Equal("Endless", Host.sceneName);
        // The reload comes back without the game over screen or the user list.
        Assert.False(Shown("gameOver") || Shown("userList"));
    }
}
