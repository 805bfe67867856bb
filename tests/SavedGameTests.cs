using UnityEngine;
using Xunit;

public class SavedGameTests
{
    [Fact]
    public void SavedGameOutlivesASceneReload()
    {
        Play.Boot();
        Game.highScore = 42;
        Game.addPurchasedStatus = 1;
        Game.SaveGameSettings();
        Game.highScore = 0;
        Game.addPurchasedStatus = 0;
        Play.Run("press MainScreen PlayButtonClicked", "wait 0.1");
        Assert.Equal("Game Play", Application.loadedLevelName);
        Assert.Equal(42, Game.highScore);
        Assert.Equal(1, Game.addPurchasedStatus);
    }
}
