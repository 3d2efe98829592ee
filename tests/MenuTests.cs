using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    const string DeveloperPage = "https://play.google.com/store/apps/developer?id=Example+Game+Studio";
    const string MarketPage = "market://details?id=com.example.carfootball";

    [Fact]
    public void MainMenuOpensWithCoinsAndClickSound()
    {
        // These are set before opening, so the asserts prove that opening the menu resumes time,
        // unpauses audio and shows the stored coins as "$ 30".
        Preferences.Instance.Coins = 30;
        Time.timeScale = 0;
        AudioListener.pause = true;
        Open("MainMenu");
        Assert.Equal("$ 30", TextOf("TotalCoins"));
        Assert.Equal(1, Time.timeScale);
        Assert.False(AudioListener.pause);

        MainMenuScript menu = Object.FindObjectOfType<MainMenuScript>();
        AudioSource click = menu.GetComponent<AudioSource>();
        foreach (string button in new[] { "btn_Play", "btn_help", "help_Back", "btn_More_Fun", "btn_Remove_Ads", "btn_Rate_Us",
            "btn_rate_yes", "btn_rate_no", "btn_Exit", "btn_Exit_Yes", "btn_Exit_No", "get_Free_Games" })
        {
            // The stub clears isPlaying at the end of every frame, so a frame between clicks makes
            // each button set it anew.
            Engine.Frame(0.1f);
            Scenes.Click("Menu." + button);
            Assert.True(click.isPlaying, button);
            Assert.Same(menu.BtnClickClip, click.clip);
        }
    }

    [Fact]
    public void PlayAndHelpSwitchPanels()
    {
        Open("MainMenu");
        MainMenuScript menu = Object.FindObjectOfType<MainMenuScript>();
        Click("Menu.btn_help");
        Assert.False(menu.MainMenu.activeSelf);
        Assert.True(menu.helpScreen.activeSelf);
        Click("Menu.help_Back");
        Assert.True(menu.MainMenu.activeSelf);
        Assert.False(menu.helpScreen.activeSelf);
        Click("Menu.btn_Play");
        Assert.False(menu.MainMenu.activeSelf);
    }

    [Fact]
    public void StorePagesOpenOnlineAndRatingIsStored()
    {
        Open("MainMenu");
        Click("Menu.btn_More_Fun");
        Assert.Equal(DeveloperPage, Application.openedURL);
        // Clearing it first proves that get_Free_Games asks for the page itself.
        Application.openedURL = null;
        Click("Menu.get_Free_Games");
        Assert.Equal(DeveloperPage, Application.openedURL);
        Click("Menu.btn_Rate_Us");
        Assert.Equal(MarketPage, Application.openedURL);
        Assert.Equal(1, Preferences.Instance.RateUs);
    }

    [Fact]
    public void OfflineNothingOpensButRateYesHasNoCheck()
    {
        // This must come before Open so the menu sees no network from its first frame.
        Application.internetReachability = NetworkReachability.NotReachable;
        Open("MainMenu");
        Click("Menu.btn_More_Fun");
        Click("Menu.get_Free_Games");
        Click("Menu.btn_Rate_Us");
        Assert.Null(Application.openedURL);
        Assert.Equal(0, Preferences.Instance.RateUs);
        // Unlike the other buttons, rate_yes opens the market page and stores the rating even
        // offline.
        Click("Menu.btn_rate_yes");
        Assert.Equal(MarketPage, Application.openedURL);
        Assert.Equal(1, Preferences.Instance.RateUs);
    }

    [Fact]
    public void AdsAreRemovedOnlyWhenTheStoreSaysPaid()
    {
        Open("MainMenu");
        Click("Menu.btn_Remove_Ads");
        Assert.Equal(0, Preferences.Instance.AdsRemoved);
        // answerPaid is internal and visible to the Tests assembly only.
        InAppStore.answerPaid = true;
        Click("Menu.btn_Remove_Ads");
        Assert.Equal(1, Preferences.Instance.AdsRemoved);
    }

    [Fact]
    public void ExitYesAndQuitAskTheApplicationToQuit()
    {
        Open("MainMenu");
        // quitRequested is static and stays set, so it is cleared before each button.
        Application.quitRequested = false;
        Click("Menu.btn_Exit_Yes");
        Assert.True(Application.quitRequested);
        Application.quitRequested = false;
        Click("Menu.Quit");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void GameModeIsSaved()
    {
        Open("MainMenu");
        Click("GameType.ChallangeMode");
        Assert.Equal(2, PlayerPrefs.GetInt("gamemode", 0));
        Click("GameType.FreeMode");
        Assert.Equal(1, PlayerPrefs.GetInt("gamemode", 0));
    }

    [Fact]
    public void MenuCameraOrbitsTheShowCarAtSpeedDegreesASecond()
    {
        Open("MainMenu");
        // The show car is at the origin and the camera starts at (0, 2, -6).
        MMHulkCamera camera = Object.FindObjectOfType<MMHulkCamera>();
        Vector3 car = camera.PlayerOBJ.transform.position, start = camera.transform.position;
        // Run(1) is ten frames of 0.1 s, so at speed 20 the camera should turn 20 degrees.
        Engine.Run(1);
        Vector3 end = camera.transform.position;
        // The bearing of the camera around the car is atan2(x, z), and IEEERemainder wraps the
        // change into -π to π, so crossing the ±π line cannot read as nearly 360 degrees.
        double angle = System.Math.IEEERemainder(
            System.Math.Atan2(end.x - car.x, end.z - car.z) - System.Math.Atan2(start.x - car.x, start.z - car.z), 2 * System.Math.PI);
        Assert.Equal(camera.speed * 1, angle * 180 / System.Math.PI, 2);
        // An unchanged distance and height mean the camera turned about a vertical line through
        // the car.
        Assert.Equal(Distance(start, car), Distance(end, car), 3);
        Assert.Equal(start.y, end.y, 3);
    }

    static double Distance(Vector3 a, Vector3 b)
    {
        return System.Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
    }
}
