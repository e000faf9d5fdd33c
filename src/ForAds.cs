/*
 * Shows Unity Ads videos. Start counts scene starts in PlayerPrefs and offers an interstitial on
 * every seventh, then initializes the ad service if the platform supports it. The three
 * ShowRewardAd methods each show the rewardedVideo placement with their own result callback. Only
 * a Finished result calls a reward method on the ClickToSpawn component of MAinCam; skipped or
 * failed views are just logged.
 */
using UnityEngine;
using UnityEngine.Advertisements;
public class ForAds : MonoBehaviour
{
    public GameObject MAinCam;
    string gameId = "YOUR_GAME_ID";
    // Start is called before the first frame update
    void Start()
    {
        // A missing key reads as 0, so the first start qualifies, and deleting then adding one
        // resets the count to 1. Counts 1 through 6 only increment, and the start that reads 7
        // shows the ad and sets 1 again, so ads come on starts 1, 8, 15 and so on.
        if (PlayerPrefs.GetInt("gv") % 7 == 0)
        {
            PlayerPrefs.DeleteKey("gv");
            ShowAd();
        }
        PlayerPrefs.SetInt("gv", PlayerPrefs.GetInt("gv") + 1);

        if (Advertisement.isSupported)
        {
            // The second argument turns on test mode.
            Advertisement.Initialize(gameId, true);
        }
    }
    public void ShowAd()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show("video");
            Debug.Log("AD Is Active");
        }
        else
        {
            Debug.Log("AD Is Not Active");
        }
    }


    // Update is called once per frame
    void Update()
    {

    }
    public void ShowRewardAdCoin()
    {
        if (Advertisement.IsReady())
        {
            // If no ad is ready, nothing is shown and the callback never runs, so no reward is
            // given.
            Advertisement.Show("rewardedVideo", new ShowOptions() { resultCallback = HandleAdResultCoin });
            Debug.Log("Reward AD Is Active");
        }
        else
        {
            Debug.Log("Reward AD Is Not Active");
        }
    }
    private void HandleAdResultCoin(ShowResult results)
    {
        switch (results)
        {
            // MAinCam must carry ClickToSpawn, or GetComponent returns null and this call throws.
            case ShowResult.Finished: Debug.Log("Player Compleat AD"); MAinCam.GetComponent<ClickToSpawn>().addAdsMoney(); break;
            case ShowResult.Skipped: Debug.Log("Player Skip AD"); break;
            case ShowResult.Failed: Debug.Log("Player Don't Watch The AD"); break;
        }
    }

    public void ShowRewardAdPlayMore()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show("rewardedVideo", new ShowOptions() { resultCallback = HandleAdResultPlayMore });
            Debug.Log("Reward AD Is Active");
        }
        else
        {
            Debug.Log("Reward AD Is Not Active");
        }
    }
    private void HandleAdResultPlayMore(ShowResult results)
    {
        switch (results)
        {
            case ShowResult.Finished: Debug.Log("Player Compleat AD"); MAinCam.GetComponent<ClickToSpawn>().playmore(); break;
            case ShowResult.Skipped: Debug.Log("Player Skip AD"); break;
            case ShowResult.Failed: Debug.Log("Player Don't Watch The AD"); break;
        }
    }

    public void ShowRewardAdAddTime()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show("rewardedVideo", new ShowOptions() { resultCallback = HandleAdResultAddTime });
            Debug.Log("Reward AD Is Active");
        }
        else
        {
            Debug.Log("Reward AD Is Not Active");
        }
    }
    private void HandleAdResultAddTime(ShowResult results)
    {
        switch (results)
        {
            case ShowResult.Finished: Debug.Log("Player Compleat AD"); MAinCam.GetComponent<ClickToSpawn>().addTime(); break;
            case ShowResult.Skipped: Debug.Log("Player Skip AD"); break;
            case ShowResult.Failed: Debug.Log("Player Don't Watch The AD"); break;
        }
    }
}
