/*
 * These tests open MainMenu and find its WatchVideoStore, then check its four watch-video tiers,
 * its coin packs, its panel switching with Time.timeScale, and which ad path it falls back to.
 * Tier n uses index n-1 of watchvideoCount, numberOfvideo and reward. Coin packs use reward[4 +
 * id]. Coins start at 0 after each reset.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class VideoStoreTests : SceneTest
{
    /// <summary>
    /// Set only by OpenStore, so each test must call it before it touches the store.
    /// </summary>
    WatchVideoStore store;

    void OpenStore()
    {
        Open("MainMenu");
        store = Object.FindObjectOfType<WatchVideoStore>();
    }

    [Fact]
    public void StartShowsTheCountsAndTotals()
    {
        // The stored fourth-tier count is written before the scene opens, so the start must read
        // it back as "3".
        Data1.Instance.SetWatchVideo4(3);
        OpenStore();
        Assert.Equal(new[] { "0", "0", "0", "3" }, System.Array.ConvertAll(store.watchvideoCount, t => t.text));
        Assert.Equal(System.Array.ConvertAll(store.numberOfvideo, n => n + ""), System.Array.ConvertAll(store.TotalWatchVideoText, t => t.text));
    }

    [Fact]
    public void EachTierPaysOnlyOnTheWatchThatReachesItsTotal()
    {
        OpenStore();
        for (int tier = 1; tier <= 4; tier++)
        {
            int coins = Preferences.Instance.Coins;
            // A tier pays only on its last watch. If numberOfvideo[0] were 3, the counter would
            // read 1, then 2 with no coins, and the third watch would reset it to 0 and add
            // reward[0]. The money text must show the new total.
            for (int watch = 1; watch < store.numberOfvideo[tier - 1]; watch++)
                Click("Store.Watch" + tier + "Success");
            Assert.Equal(store.numberOfvideo[tier - 1] - 1 + "", store.watchvideoCount[tier - 1].text);
            Assert.Equal(coins, Preferences.Instance.Coins);
            Click("Store.Watch" + tier + "Success");
            Assert.Equal("0", store.watchvideoCount[tier - 1].text);
            Assert.Equal(coins + store.reward[tier - 1], Preferences.Instance.Coins);
            Assert.Equal(Preferences.Instance.Coins + "", store.money.text);
        }
        // Watch0Success adds a flat 50. Starting from 0, the coins must end at 50 plus the four
        // tier rewards.
        Click("Store.Watch0Success");
        Assert.Equal(50 + store.reward[0] + store.reward[1] + store.reward[2] + store.reward[3], Preferences.Instance.Coins);
    }

    [Fact]
    public void WatchButtonsCreditTheirTierWhenTheVideoFinishes()
    {
        OpenStore();
        // The watc0 button credits its 50 coins at once.
        Click("Store.BtnClick:watc0");
        Assert.Equal(50, Preferences.Instance.Coins);
        for (int tier = 1; tier <= 4; tier++)
        {
            // No frame runs after this click, so the counter is still 0. The crediting only shows
            // after the next frame.
            Scenes.Click("Store.BtnClick:watc" + tier);
            Assert.Equal("0", store.watchvideoCount[tier - 1].text);
            Engine.Frame(0.1f);
            Assert.Equal("1", store.watchvideoCount[tier - 1].text);
        }
    }

    [Fact]
    public void SkippedOrFailedVideosAndOfflineClicksCreditNothing()
    {
        OpenStore();
        // A Skipped or Failed result must credit nothing, whether it comes through the button or
        // through ShowRewardedAd2.
        foreach (ShowResult result in new[] { ShowResult.Skipped, ShowResult.Failed })
        {
            Advertisement.result = result;
            Click("Store.BtnClick:watc1");
            Click("Store.ShowRewardedAd2");
        }
        Advertisement.result = ShowResult.Finished;
        // While offline, each watc button must open erroPanel instead of an ad. btnErrorOk then
        // hides the panel again.
        Application.internetReachability = NetworkReachability.NotReachable;
        for (int tier = 0; tier <= 4; tier++)
            Click("Store.BtnClick:watc" + tier);
        Assert.True(store.erroPanel.activeSelf);
        Assert.Equal(0, Preferences.Instance.Coins);
        Assert.All(store.watchvideoCount, t => Assert.Equal("0", t.text));
        Click("Store.BtnClick:btnErrorOk");
        Assert.False(store.erroPanel.activeSelf);
    }

    [Fact]
    public void PanelAndCancelButtonsSwitchPanelsAndTime()
    {
        OpenStore();
        // Opening the video panel pauses time. If isGunStor is set, cancel returns to gunStore,
        // keeps time paused and clears the flag. Otherwise cancel returns to mainPannel with
        // timeScale back at 1.
        Click("Store.BtnClick:BtnWatchVideoPannel");
        Assert.True(store.videoStore.activeSelf);
        Assert.False(store.mainPannel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        GlobalConstant.isGunStor = true;
        Click("Store.BtnClick:btnCancel");
        Assert.True(store.gunStore.activeSelf);
        Assert.False(store.videoStore.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.False(GlobalConstant.isGunStor);
        Click("Store.BtnClick:BtnWatchVideoPannel");
        Click("Store.BtnClick:btnCancel");
        Assert.True(store.mainPannel.activeSelf);
        Assert.False(store.videoStore.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void CoinPacksAddTheirRewardOnlyWhenPaid()
    {
        OpenStore();
        // An unpaid answer credits nothing, and id 4 credits nothing even when paid. Ids 0 to 3
        // add reward[4 + id].
        Click("Store.InAppBuutonClick:2");
        Assert.Equal(0, Preferences.Instance.Coins);
        InAppStore.answerPaid = true;
        Click("Store.InAppBuutonClick:4");
        Assert.Equal(0, Preferences.Instance.Coins);
        for (int id = 0; id < 4; id++)
        {
            int coins = Preferences.Instance.Coins;
            Click("Store.InAppBuutonClick:" + id);
            Assert.Equal(coins + store.reward[4 + id], Preferences.Instance.Coins);
        }
    }

    [Fact]
    public void NumberedAdsCreditTheirOwnTierThroughUnityAds()
    {
        OpenStore();
        // Each ShowRewardedAd call should add one to its own tier's counter and leave the coins at
        // 0.
        GlobalConstant.watchVideo = 0;
        for (int tier = 1; tier <= 4; tier++)
        {
            Click("Store.ShowRewardedAd" + tier);
            Assert.Equal("1", store.watchvideoCount[tier - 1].text);
        }
        Assert.Equal(0, Preferences.Instance.Coins);
    }

    [Fact]
    public void AppLovinThenVungleWhenUnityAdsIsNotReady()
    {
        OpenStore();
        // When Unity Ads is not ready and AppLovin's incentive ad is, watc3 shows AppLovin and the
        // third counter stays at 0.
        Advertisement.ready = false;
        AppLovin.incentReady = true;
        Click("Store.BtnClick:watc3");
        Assert.True(AppLovin.shown);
        Assert.Equal("0", store.watchvideoCount[2].text);

        // On the Vungle path, audio, time and AppController.adShowing are switched off until the
        // next frame, and only sound and the flag come back. That completion should credit the
        // third counter, not the first.
        AppLovin.incentReady = false;
        Vungle.available = true;
        Scenes.Click("Store.ShowRewardedAd1");
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(0, Time.timeScale);
        Assert.True(AppController.adShowing);
        Engine.Frame(0.1f);
        Assert.Equal(1, AudioListener.volume);
        Assert.False(AppController.adShowing);
        Assert.Equal("1", store.watchvideoCount[2].text);

        // Through the watc2 button, Vungle mutes audio but leaves timeScale at 1. The second
        // counter reaches 1 after the frame.
        Time.timeScale = 1;
        Scenes.Click("Store.BtnClick:watc2");
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(1, Time.timeScale);
        Engine.Frame(0.1f);
        Assert.Equal("1", store.watchvideoCount[1].text);

        // With no ad source ready, watc2 must leave the second counter unchanged.
        Vungle.available = false;
        Click("Store.BtnClick:watc2");
        Assert.Equal("1", store.watchvideoCount[1].text);
    }
}
