// The rules, branches and error paths that the jobs rest on.
using UnityEngine;
using Xunit;

/// <summary>
/// Each test begins with Play.Boot or Play.Round, which reset the game's statics and the captured
/// output. The assembly runs tests one at a time because they share those statics.
/// </summary>
public class RuleTests
{
    [Fact]
    public void APlainHitResetsThePerfectChain()
    {
        Play.Round();
        // The first shot holds the plank at x 0 and the second at 0.6, off centre. The 0.6 shot is
        // the plain hit that should break the chain.
        Play.Shoot(0);
        Play.Shoot(0.6f);
        // After the plain hit, the test expects a score of 3 and a combo count of 0. The next
        // centred shot then adds only 2, making 5, so the chain did not carry on.
        Assert.Equal(3, Play.Score);
        Assert.Equal("1", GameManager.instance.perfectHitCount);
        Assert.Equal(0, GameManager.instance.comboCount);
        Play.Shoot(0);
        Assert.Equal(5, Play.Score);
    }

    [Fact]
    public void ARopeLeavingTheViewEndsTheRoundToo()
    {
        Play.Round();
        // Hiding UpWall stops the rope from striking the wall, so it leaves the view instead.
        GameObject.Find("UpWall").SetActive(false);
        Play.Miss();
        Assert.Equal(Game.GameState.GameOver, Game.gameState);
        Assert.Equal(2, PlayerScript.instance.playerImage[0].anim);
        Assert.True(GameOverPopupScript.instance);
    }

    [Fact]
    public void TheBestScoreIsKeptUnlessBeaten()
    {
        // The setup runs after Boot, so the round loads the saved best of 5.
        Play.Round(() => { Game.highScore = 5; Game.SaveGameSettings(); });
        Play.Shoot(0.6f);
        Play.Miss();
        // One plain hit stays below 5, so the stored best remains 5 and the new-best marker stays
        // hidden.
        Assert.Equal(5, PlayerPrefs.GetInt("High Score"));
        Assert.Equal("5", GameOverPopupScript.instance.highScoreText.text);
        Assert.False(GameOverPopupScript.instance.newText.activeSelf);
    }

    [Fact]
    public void GameOverAdsTakeTurnsButANewBestGetsTheInterstitial()
    {
        Play.Round();
        Play.Mark();
        Play.Miss();
        Assert.Contains("Ad: interstitial shown", Play.Printed);
        Play.Run("press GameOverPopup RestartButtonClicked", "wait 0.1");
        Play.Mark();
        Play.Miss();
        // The second game over in a row shows the banner instead of the interstitial.
        Assert.Contains("Ad: banner shown at the Top", Play.Printed);
        Assert.DoesNotContain("interstitial", Play.Printed);
        Play.Run("press GameOverPopup RestartButtonClicked", "wait 0.1");
        // Setting the counter to 3 and scoring a hit means this game over beats a best of 0. The
        // interstitial must still show, and the counter must still advance to 4.
        AdSettings.instance.addCounter = 3;
        Play.Shoot(0.6f);
        Play.Mark();
        Play.Miss();
        Assert.Contains("Ad: interstitial shown", Play.Printed);
        Assert.DoesNotContain("banner shown", Play.Printed);
        Assert.Equal(4, AdSettings.instance.addCounter);
    }

    [Fact]
    public void BirdsUnlockOneAtATimeInOrderAndAreSaved()
    {
        Play.Round();
        // Starting at 300 makes each hit pass a threshold. Each shot then unlocks only the next
        // bird.
        GameManager.instance.score = "300";
        Play.Shoot(0.6f);
        Assert.Equal(new[] { 1, 1, 0 }, Game.playerUnloackStatus[..3]);
        Play.Shoot(0.6f);
        Assert.Equal(new[] { 1, 1, 1, 0 }, Game.playerUnloackStatus[..4]);
        Assert.StartsWith("1,1,1,0", PlayerPrefs.GetString("Player Unloack Status"));
    }

    [Fact]
    public void TheThresholdTableIsBuiltOnTheFirstLoadOnly()
    {
        Play.Boot();
        Assert.Equal(new[] { 50, 100, 150, 200, 250, 300, 350, 400 }, Game.scoreReq);
        PlayerPrefs.SetString("Player Score Status", "0,10,20,30,40,50,60,70");
        Play.Run("press MainScreen PlayButtonClicked");
        Assert.Equal(10, Game.scoreReq[1]);
        // With ScoreArrayTest reset to 0, the next load counts as a first load and rebuilds the
        // table. That puts 100 back in place of the saved 10.
        PlayerPrefs.SetInt("ScoreArrayTest", 0);
        Play.Run("press GamePlayGUI MainMenuButtonClicked");
        Assert.Equal(100, Game.scoreReq[1]);
    }

    [Fact]
    public void BackQuitsOnlyWithinThreeSecondsOfTheToast()
    {
        Play.Round();
        // Waiting 3.1 s lets the toast's window lapse. The second back press must then show the
        // toast again instead of quitting.
        Play.Run("back", "wait 3.1");
        Play.Mark();
        Play.Run("back");
        Assert.Contains("Toast: Press again to quit", Play.Printed);
        Assert.False(Engine.quitRequested);
    }

    [Fact]
    public void AnAlertCallbackFiresOnceAndOnlyForItsButton()
    {
        Play.Boot();
        Play.Run("wait 0.1");
        var alerts = NativeAlertManager.instance;
        alerts.ShowAlertWindowWithButtons("Rate", "Like it?", "Yes", "No", "Yes", "RateButtonClicked", MainScreen.instance);
        // "No" closes the alert without the callback, so the later "Yes" has nothing to answer.
        Play.Run("alert No", "alert Yes", "wait 1");
        Assert.DoesNotContain("Device: opens", Play.Printed);
        alerts.ShowAlertWindowWithButtons("Rate", "Like it?", "Yes", "No", "Yes", "RateButtonClicked", MainScreen.instance);
        Play.Run("alert Yes", "alert Yes", "wait 1");
        // Splitting into two parts means the text contains exactly one "Device: opens".
        Assert.Equal(2, Play.Printed.Split("Device: opens").Length);
    }

    [Fact]
    public void LeavingABrokenPlankInTimeKeepsItWhole()
    {
        Play.Round();
        var next = Host.NextPlank();
        var broken = (GameObject)Object.Instantiate(PlatformManager.instance.pillerObject[5], next.position, Quaternion.identity);
        Object.Destroy(next.gameObject);
        // The test waits a frame so the deferred Destroy completes before Shoot looks for the next
        // plank.
        Play.Run("wait 0.1");
        Play.Shoot(0.6f);
        // The longer wait gives the broken plank time to break if it were still in use.
        Play.Shoot(0.6f, "wait 3");
        Assert.True(broken.activeSelf);
        Assert.Equal(Game.GameState.Playing, Game.gameState);
    }
}
