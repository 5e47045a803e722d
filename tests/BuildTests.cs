/*
 * Checks that completing a level adds its levelCash to the coins already saved: 40 + 500 = 540.
 */
using UnityEngine;
using Xunit;

public class BuildTests : Play
{
    [Fact]
    public void LevelCompletedAddsLevelCashToSavedCoins()
    {
        PlayerPrefs.SetInt("Coins", 40);
        GameStateManager game = Manager();
        game.levelCash = 500;
        game.LevelCompleted();
        Assert.Equal(540, PlayerPrefs.GetInt("Coins"));
    }
}
