/*
 * These tests open the Race scene under chosen Preferences and drive it through Open, Click and
 * Engine frames, then check which objects exist, the static point slots and the race timer. Each
 * test starts from the state the SceneTest constructor resets. Because
 * PlayerPointsController.playerPoints and TimeController.TimePassed are static, their values
 * outlive each scene reload, and the tests rely on that.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RaceTests : SceneTest
{
    [Fact]
    public void ChallengeModeTurnsOnLevelAICarsAndTheSelectedCar()
    {
        // With game mode 2 and level 2, the scene should keep Player2 and Points3 but not Player4
        // or Points4. Itemselected 1 should make child 1 of Players the only active car and the
        // one the camera follows.
        Preferences.Instance.GameMode = 2;
        Preferences.Instance.Level = 2;
        Preferences.Instance.Itemselected = 1;
        Preferences.Instance.Coins = 70;
        Open("Race");
        Assert.NotNull(GameObject.Find("Player2"));
        Assert.NotNull(GameObject.Find("Points3"));
        Assert.Null(GameObject.Find("Player4"));
        Assert.Null(GameObject.Find("Points4"));
        Transform players = GameObject.Find("Players").transform;
        Assert.False(players.GetChild(0).gameObject.activeSelf);
        Assert.True(players.GetChild(1).gameObject.activeSelf);
        Assert.Same(players.GetChild(1), Object.FindObjectOfType<RCC_Camera>().playerCar);
        Assert.Equal("70", TextOf("Coins"));
    }

    [Fact]
    public void FreeModeHasNoAICar()
    {
        // Game mode 1 should drop the Player2 AI car but keep the player's own car.
        Preferences.Instance.GameMode = 1;
        Open("Race");
        Assert.Null(GameObject.Find("Player2"));
        Assert.NotNull(GameObject.Find("Player"));
    }

    [Fact]
    public void RestartClearsTimeAndPointsAndReloads()
    {
        Open("Race");
        // After the first 0.1 s frame the timer must already be above zero, so the reset to 0
        // checked below really shows an effect.
        Assert.True(TimeController.TimePassed > 0);
        GameManager first = Object.FindObjectOfType<GameManager>();
        PlayerPointsController.playerPoints[3] = 2;
        // Scenes.Click runs no frame, so the cleared points and timer are seen before the reload.
        // The frame that follows finishes the reload, which replaces the GameManager instance.
        Scenes.Click("GameManager.GamePlayRestart");
        Assert.Equal(new[] { 0, 0, 0, 0 }, PlayerPointsController.playerPoints);
        Assert.Equal(0, TimeController.TimePassed);
        Engine.Frame(0.1f);
        Assert.NotSame(first, Object.FindObjectOfType<GameManager>());
        Assert.Equal("Race", SceneManager.GetActiveScene().name);
        // Going to MainMenu must clear a point set in the reloaded Race scene as well.
        PlayerPointsController.playerPoints[0] = 1;
        Click("GameManager.MainMenu");
        Assert.Equal(0, PlayerPointsController.playerPoints[0]);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void GoalCountsOnceForTheHitterAndReloadsAfterEightSeconds()
    {
        Preferences.Instance.GameMode = 2;
        Open("Race");
        // A Player entering the goal, rather than the ball, should show no goal image.
        Click("Goal.OnTriggerEnter:Player");
        Assert.Null(GameObject.Find("GoalImage"));
        // Player2 hits the ball last, so the goal should score slot 1 only, giving 0,1,0,0.
        Click("Ball.OnCollisionEnter:Player");
        Click("Ball.OnCollisionEnter:Player2");
        // With no frame after this click, the goal audio can be checked at once. The second
        // trigger at 66 must not add another point.
        Scenes.Click("Goal.OnTriggerEnter:Ball");
        Assert.True(GameObject.Find("Goal").GetComponent<AudioSource>().isPlaying);
        Click("Goal.OnTriggerEnter:Ball");
        Assert.Equal(new[] { 0, 1, 0, 0 }, PlayerPointsController.playerPoints);
        Assert.NotNull(GameObject.Find("GoalParticles"));
        Assert.NotNull(GameObject.Find("GoalImage"));
        // The goal image is still shown at 7.5 s and gone by 8 s. The point remains after that.
        Engine.Run(7.5f);
        Assert.NotNull(GameObject.Find("GoalImage"));
        Engine.Run(0.5f);
        Assert.Null(GameObject.Find("GoalImage"));
        Assert.Equal(1, PlayerPointsController.playerPoints[1]);
    }

    [Fact]
    public void EachHitterScoresInItsOwnSlotAndAnotherScoresNothing()
    {
        // Each pass reopens the scene. Player to Player4 score slots 0 to 3, and Referee scores
        // nothing, which leaves 1,1,1,1.
        foreach (string hitter in new[] { "Player", "Player2", "Player3", "Player4", "Referee" })
        {
            Open("Race");
            Object.FindObjectOfType<Ball>().HiterName = hitter;
            Click("Goal.OnTriggerEnter:Ball");
        }
        Assert.Equal(new[] { 1, 1, 1, 1 }, PlayerPointsController.playerPoints);
        Goal goal = Object.FindObjectOfType<Goal>();
        // The last entry came from Referee. Nine seconds later the same Goal object is still
        // there, so a goal that scores nothing should bring no reload.
        Engine.Run(9);
        Assert.Same(goal, Object.FindObjectOfType<Goal>());
    }
}
