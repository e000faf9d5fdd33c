/*
 * Drives the start menu through scene loads and scripted clicks, then checks captions, PlayerPrefs
 * keys, icon visibility, the active scene name and the shared log text. Some tests seed
 * PlayerPrefs before the first Load so that the menu reads those values. The interstitial test
 * slices the log after each start to see which loads showed an ad.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void Language_buttons_set_the_menu_and_level_captions()
    {
        Load("Start");
        Assert.Equal("Level", TextOf("levelmod"));
        Do("click Arabic");
        // Choosing Arabic stores 1 under the Language key.
        Assert.Equal(1, PlayerPrefs.GetInt("Language"));
        Assert.Equal("ﻞﺣﺍﺮﻣ", TextOf("levelmod"));
        Do("click China");
        Assert.Equal("水平", TextOf("levelmod"));
        Assert.Equal("ﺔﺒﻌﻠﻟﺍ ﻦﻣ ﺝﻭﺮﺨﻟﺍ ﺪﻳﺮﺗ ﻞﻫ", TextOf("quit"));
        // Arabic is picked again before entering level 1, so the wifi hint in the level scene
        // shows that the saved language carries across scenes.
        Do("click Arabic", "click LevelMode", "click 1", "click WifiBtn");
        Assert.Equal("ﻱﺎﻓ ﻱﺍﻮﻟﺍ ﻊﺿﻮﻟ ﺽﺭﻷﺍ ﻰﻠﻋ ﻂﻐﺿﺃ", TextOf("wifiText"));
    }

    [Fact]
    public void Music_toggle_is_saved_and_read_back_by_the_next_scenes()
    {
        Load("Start");
        Assert.False(Shown("MusicOffIcon"));
        Do("click MusicToggle");
        Assert.True(Find<AudioSource>("Music").mute);
        Assert.True(Shown("MusicOffIcon"));
        Assert.Equal(1, PlayerPrefs.GetInt("Music"));
        // Reloading reads the saved flag back, so the music stays muted and the off icon stays
        // shown.
        Load("Start");
        Assert.True(Find<AudioSource>("Music").mute);
        Assert.True(Shown("MusicOffIcon"));
        // Each round type must also start muted, read from the same Music key.
        foreach (string round in new[] { "Level1", "WLevel1", "Endless" })
        {
            Load(round);
            Assert.True(Find<AudioSource>("Music").mute);
        }
        // Toggling again from a fresh menu unmutes the music and writes 0 back.
        Load("Start");
        Do("click MusicToggle");
        Assert.False(Find<AudioSource>("Music").mute);
        Assert.False(Shown("MusicOffIcon"));
        Assert.Equal(0, PlayerPrefs.GetInt("Music"));
    }

    [Fact]
    public void Each_click_of_a_menu_button_plays_its_sound()
    {
        Load("Start");
        Do("click English", "click English");
        // Counting exact trimmed lines proves one sound per click, and Trim drops any carriage
        // return left by splitting on newlines.
        Assert.Equal(2, log.ToString().Split('\n').Count(l => l.Trim() == "sound: English plays click"));
    }

    [Fact]
    public void Level_select_unlocks_lights_stars_saves_and_loads_levels()
    {
        // Seeds level 3 as unlocked with two stars before the menu reads them.
        PlayerPrefs.SetInt("Level3", 1);
        PlayerPrefs.SetInt("Level3_Star", 2);
        Load("Start");
        Do("click LevelMode");
        var buttons = GameObject.FindGameObjectsWithTag("LevelButton").Select(go => go.GetComponent<LevelButtenNew>()).ToList();
        Assert.Equal(Enumerable.Range(1, 20).Select(n => n.ToString()), buttons.Select(b => b.LevelText.text));
        // Button 1 is open because the menu writes Level1 as 1, button 2 has no key and stays
        // locked, and button 3 uses the seeded key.
        Assert.Equal(new[] { true, false, true }, buttons.Take(3).Select(b => b.GetComponent<Button>().interactable));
        // A Level3_Star of 2 lights the first two stars only, while level 1 has no star key and
        // shows none.
        Assert.Equal(new[] { true, true, false }, new[] { buttons[2].star1, buttons[2].star2, buttons[2].star3 }.Select(s => s.activeSelf));
        Assert.False(buttons[0].star1.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Level1"));
        // Opening this set marks only its own first level, so the other set's WLevel1 stays 0.
        Assert.Equal(0, PlayerPrefs.GetInt("WLevel1"));
        Do("click 2");
        // A locked button logs a refusal instead of loading a scene.
        Assert.Contains("2 can't be clicked", log.ToString());
        Do("click 3");
        Assert.Equal("Level3", Host.sceneName);
    }

    [Fact]
    public void Second_level_set_uses_its_own_keys_and_scenes()
    {
        PlayerPrefs.SetInt("WLevel2", 1);
        PlayerPrefs.SetInt("WLevel2_Star", 3);
        Load("Start");
        Do("click WLevelMode");
        // The tag hit at index 1 is taken as the button for level 2, and all three of its seeded
        // stars must show.
        var second = GameObject.FindGameObjectsWithTag("LevelButton")[1].GetComponent<LevelButtenNew>();
        Assert.True(second.star3.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("WLevel1"));
        Assert.Equal(0, PlayerPrefs.GetInt("Level1"));
        Do("click 2");
        // Clicking 2 here loads the W-prefixed scene, not Level2.
        Assert.Equal("WLevel2", Host.sceneName);
    }

    [Fact]
    public void Endless_button_loads_build_index_24()
    {
        Load("Start");
        Do("click EndlessMode");
        Assert.Equal("Endless", Host.sceneName);
    }

    [Fact]
    public void Interstitial_shows_on_starts_1_8_15_when_ready()
    {
        // Collects the start counts on which an ad message was logged.
        var shownOn = new System.Collections.Generic.List<int>();
        for (int start = 1; start <= 15; start++)
        {
            // Taking the log length before the load lets the test read only what this start wrote.
            int before = log.ToString().Length;
            Load("Start");
            string said = log.ToString().Substring(before);
            if (said.Contains("AD Is Active") || said.Contains("AD Is Not Active")) shownOn.Add(start);
            // A video is shown exactly when the ad reports that it is active.
            Assert.Equal(said.Contains("AD Is Active"), said.Contains("ad: showing video"));
        }
        // Ads come every seventh start, so starts 1, 8 and 15 qualify.
        Assert.Equal(new[] { 1, 8, 15 }, shownOn);
        Assert.Equal(1, PlayerPrefs.GetInt("gv"));
        // Both outcomes must occur during the run, so both branches are covered.
        Assert.Contains("AD Is Not Active", log.ToString());
        Assert.Contains("AD Is Active", log.ToString());
    }
}
