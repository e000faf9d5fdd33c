/*
 * Plays the first round of the second level set through scripted time, clicks and taps. It checks
 * money, animation, win-screen scores, the W-prefixed PlayerPrefs keys the round writes, and the
 * time extension after a failed mission. Each test loads WLevel1 first so that Round finds that
 * scene's spawner.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WLevelTests : GameTest
{
    /// <summary>
    /// Looked up again on each access, so it refers to the spawner of the scene loaded last.
    /// </summary>
    static WTClickToSpawn Round => Find<WTClickToSpawn>("Main Camera");

    [Fact]
    public void Second_set_round_places_wifi_pays_and_records_its_own_result()
    {
        Load("WLevel1");
        Host.Run(0.1f);
        Assert.Equal(0, PlayerPrefs.GetInt("WLevel2"));
        GameObject user = Users().Single();
        Assert.NotNull(user.GetComponent<WTWIFIUser>());
        Do("click WifiBtn");
        TapOn(user);
        Assert.Equal("WTWifiStation(Clone)", GameObject.Find("Device").transform.Cast<Transform>().Single().name);
        // Money reads 50 right after the station is placed, and 1.2 seconds later the happy user
        // has raised it by 7 to 57.
        Assert.Equal(50, Round.money);
        Host.Run(1.2f);
        Assert.Equal("Happy", user.GetComponent<Animator>().state);
        Assert.Equal(57, Round.money);
        Assert.True(WaitFor(() => Shown("Win"), 300));
        Assert.False(Shown("GamePanel"));
        Assert.Equal(TextOf("Score"), TextOf("HighScore"));
        // Results land in WLevel1 keys: a highscore above 200, two stars and WLevel2 unlocked,
        // while Level1_highscore stays 0.
        Assert.True(PlayerPrefs.GetFloat("WLevel1_highscore") > 200);
        Assert.Equal(2, PlayerPrefs.GetInt("WLevel1_Star"));
        Assert.Equal(1, PlayerPrefs.GetInt("WLevel2"));
        Assert.Equal(0, PlayerPrefs.GetFloat("Level1_highscore"));
        Do("click Next");
        Assert.Equal("WLevel2", Host.sceneName);
    }

    [Fact]
    public void After_missionFail_addTime_resumes_the_users_4s_later()
    {
        Load("WLevel1");
        Host.Run(4);
        Round.missionFail();
        Assert.True(Shown("gameOver"));
        // One frame is run before taking the snapshot of remaining time and user positions.
        Host.Frame();
        float left = Round.gameTime;
        Vector3[] frozen = Positions();
        Do("click AddTime");
        Assert.Equal(left + 10, Round.gameTime);
        // Users stay frozen through 3.9 s and have all moved by 4.1 s, which brackets the 4 s
        // resume delay.
        Host.Run(3.9f);
        Assert.Equal(frozen, Positions());
        Host.Run(0.2f);
        Assert.All(Positions().Zip(frozen), p => Assert.NotEqual(p.Second, p.First));
        Assert.DoesNotContain("Exception", log.ToString());
    }
}
