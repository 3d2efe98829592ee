using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameModeTests
{
    [Fact]
    public void FreeAndChallengeModeAreSaved()
    {
        Preferences.Instance.Reset();
        GameType gameType = new GameObject("GameType").AddComponent<GameType>();
        gameType.ChallangeMode();
        Assert.Equal(2, PlayerPrefs.GetInt("gamemode", 0));
        gameType.FreeMode();
        Assert.Equal(1, PlayerPrefs.GetInt("gamemode", 0));
    }
}
