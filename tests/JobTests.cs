// One test a job of shared/jobs.md, played through the scenes as a person would.
using System.Linq;
using GooglePlayGames;
using GooglePlayGames.Android;
using UnityEngine;
using Xunit;

public class JobTests
{
    [Fact]
    public void J01_MainMenuPlaysRatesAndResets()
    {
        Play.Boot();
        Play.Run("wait 0.1", "press MainScreen RateButtonClicked");
        // Find gives null here, so no object named Reset Button is reachable through Find at this
        // point.
        Assert.Null(GameObject.Find("Reset Button"));
        Assert.Contains("Device: opens " + Variables.appStoreLink, Play.Printed);
        // Saving a score of 9 before the first reset press lets the check below tell a press that
        // does nothing from one that resets.
        Game.highScore = 9;
        Game.SaveGameSettings();
        Play.Run("press MainScreen ResetButtonClicked", "wait 0.1");
        Assert.Contains("The button for ResetButtonClicked is hidden", Play.Printed);
        Assert.Equal(9, Game.highScore);
        // Shown as MainScreen.Start leaves it while Game.isReadyForAppStore is false; the flag stays true, as it also turns on the dummy purchases.
        MainScreen.instance.resetButton.SetActive(true);
        Play.Run("press MainScreen ResetButtonClicked", "wait 0.1");
        Assert.Equal(0, Game.highScore);
        // The default of -1 makes a missing key fail the check, so 0 proves the reset wrote a zero
        // under High Score.
        Assert.Equal(0, PlayerPrefs.GetInt("High Score", -1));
        Play.Run("press MainScreen PlayButtonClicked");
        Assert.Equal("Game Play", Application.loadedLevelName);
    }

    [Fact]
    public void J02_StartingARoundSplitsTheTitleAndShowsTheHud()
    {
        Play.Boot();
        Play.Run("press MainScreen PlayButtonClicked", "wait 0.1");
        Assert.Contains("Ad: banner shown at the Top", Play.Printed);
        Assert.DoesNotContain("Ad: banner hidden", Play.Printed);
        // The alternation accepts either goal in the hint, a score of 750 or 12 perfect hits.
        Assert.Matches("up: menu, hint Score (750|12 Perfect Hit) And Unloack Character,", Host.Status());
        // Read before the start press so the split can be checked as a move: 0.3 s later the upper
        // part must be 5 units higher and the lower part 5 lower, to three decimals; a top at 2
        // must end at 7.
        float top = MainMenuEffect.instance.uperPart.transform.position.y, bottom = MainMenuEffect.instance.lowerPart.transform.position.y;
        Play.Mark();
        Play.Run("press GamePlayGUI StartButtonClicked", "wait 0.3");
        Assert.Equal(top + 5, MainMenuEffect.instance.uperPart.transform.position.y, 3);
        Assert.Equal(bottom - 5, MainMenuEffect.instance.lowerPart.transform.position.y, 3);
        Assert.True(GamePlayGUI.instance.gameplayHud.activeSelf);
        Assert.Contains("Ad: banner hidden", Play.Printed);
        Assert.Equal(Game.GameState.Playing, Game.gameState);
    }

    [Fact]
    public void J03_ATapShootsTheRopeAndClimbsOntoThePlank()
    {
        Play.Round();
        var plank = Host.NextPlank();
        int planks = GameObject.FindGameObjectsWithTag("Platform").Length;
        // A 0.3 s wait, then the tap and 2 s for the rope and the climb: one point, the player at
        // the plank's height and the camera 4 above it, so a plank at y 4 puts the camera at 8.
        Play.Run("wait 0.3", "tap", "wait 2");
        Assert.Equal(1, Play.Score);
        Assert.Equal("1", GamePlayGUI.instance.scoreText.text);
        Assert.Equal(plank.position.y, PlayerScript.instance.transform.position.y);
        Assert.Equal(plank.position.y + 4, Camera.main.transform.position.y);
        // Half a second later the landed plank must not have moved sideways, and the count of
        // Platform-tagged objects must not have changed.
        float x = plank.position.x;
        Play.Run("wait 0.5");
        Assert.Equal(x, plank.position.x);
        Assert.Equal(planks, GameObject.FindGameObjectsWithTag("Platform").Length);
        var next = Host.NextPlank();
        float lo = 0, hi = 0;
        // Samples the next plank every 0.02 s for 120 steps, 2.4 s in all, keeping its least and
        // greatest x; with both starting at 0 the ranges below expect a swing from about -2 to
        // about 2.
        for (int i = 0; i < 120; i++) { Play.Run("wait 0.02"); lo = System.Math.Min(lo, next.position.x); hi = System.Math.Max(hi, next.position.x); }
        Assert.InRange(lo, -2.2f, -1.8f);
        Assert.InRange(hi, 1.8f, 2.2f);
        // Put at x 3.2, past the right end of that swing, the plank must be at height 8 after 0.1
        // s.
        next.position = new Vector3(3.2f, next.position.y, 0);
        Play.Run("wait 0.1");
        Assert.Equal(8, next.position.y);
    }

    [Fact]
    public void J04_PerfectHitsDoubleTheBonus()
    {
        // The first perfect shot must give 2 points and start the perfect-hit sound.
        Play.Round();
        Play.Shoot(0);
        Assert.Equal(2, Play.Score);
        Assert.True(SoundFxManager.instance.perfectHitSound.isPlaying);
        // A second perfect shot shows +4 on the Perfect Hit clone; after another 1.5 s the score
        // is 6 (2 + 4) and the clone is gone.
        Play.Shoot(0, "wait 0.7");
        Assert.Equal("+4", GameObject.Find("Perfect Hit(Clone)").GetComponent<TextMesh>().text);
        Play.Run("wait 1.5");
        Assert.Equal(6, Play.Score);
        Assert.Null(GameObject.Find("Perfect Hit(Clone)"));
    }

    [Fact]
    public void J05_AMissEndsTheRoundAndShowsThePopupASecondLater()
    {
        Play.Round();
        // The first tap lands and the second, 2.75 s later, must miss: the round ends with the
        // game-over sound, every plank's speed becomes 1 and the high score of 1 is saved, but the
        // popup is only expected one second later.
        Play.Run("wait 0.3", "tap", "wait 2.75", "tap", "wait 1.3");
        Assert.Equal(Game.GameState.GameOver, Game.gameState);
        Assert.True(SoundFxManager.instance.gameOverSound.isPlaying);
        Assert.All(GameObject.FindGameObjectsWithTag("Platform"), p => Assert.Equal(1f, p.GetComponent<PlatformScript>().speed));
        Assert.Equal(1, PlayerPrefs.GetInt("High Score"));
        Assert.False(GameOverPopupScript.instance);
        Play.Run("wait 1");
        var popup = GameOverPopupScript.instance;
        Assert.Equal("1", popup.scoreText.text);
        Assert.Equal("1", popup.highScoreText.text);
        // Reading the flag, waiting 0.2 s and expecting the opposite value checks that the
        // new-best text blinks rather than merely shows.
        bool shown = popup.newText.activeSelf;
        Play.Run("wait 0.2");
        Assert.NotEqual(shown, popup.newText.activeSelf);
    }

    [Fact]
    public void J06_ABrokenPlankBreaksUnderThePlayer()
    {
        Play.Round();
        var next = Host.NextPlank();
        // The next plank is replaced by a clone of pillerObject[5] at its place, and the 0.1 s
        // wait lets the destroy take effect before the new next plank is looked up.
        Object.Instantiate(PlatformManager.instance.pillerObject[5], next.position, Quaternion.identity);
        Object.Destroy(next.gameObject);
        Play.Run("wait 0.1");
        var broken = Host.NextPlank();
        // Right after the shot the broken plank is the current one and still active.
        Play.Shoot(0.6f);
        Assert.Equal(broken, GameManager.instance.currentPlank);
        Assert.True(broken.gameObject.activeSelf);
        // Two seconds later it must be switched off, a Plank Break clone must exist and the round
        // must be over; after another 0.5 s the player must be more than 2 units below it.
        Play.Run("wait 2");
        Assert.False(broken.gameObject.activeSelf);
        Assert.NotNull(GameObject.Find("Plank Break(Clone)"));
        Assert.Equal(Game.GameState.GameOver, Game.gameState);
        Play.Run("wait 0.5");
        Assert.True(PlayerScript.instance.transform.position.y < broken.position.y - 2);
    }

    [Fact]
    public void J07_TheGapGrowsAndThePlanksSpeedUpToTheirCaps()
    {
        Play.Round();
        // The greatest speed among the Platform-tagged objects.
        float Fastest() => GameObject.FindGameObjectsWithTag("Platform").Max(p => p.GetComponent<PlatformScript>().speed);
        // After two shots the fastest plank runs at 5.5 and after four it is capped at 6; the gap
        // is 6.5 after three shots and still 6.5 after four, and nine shots, nine points, bring it
        // to 7.
        Play.Shoot(0.6f);
        Play.Shoot(0.6f);
        Assert.Equal(5.5f, Fastest());
        Play.Shoot(0.6f);
        Assert.Equal(6.5f, PlatformManager.instance.gap);
        Play.Shoot(0.6f);
        Assert.Equal(6f, Fastest());
        Assert.Equal(6.5f, PlatformManager.instance.gap);
        Play.Shoot(0.6f);
        Play.Shoot(0.6f);
        Play.Shoot(0.6f);
        Play.Shoot(0.6f);
        Play.Shoot(0.6f);
        Assert.Equal(9, Play.Score);
        Assert.Equal(7f, PlatformManager.instance.gap);
        // At least one plank other than Plank 0(Clone) must lie above the player, broken ones
        // counted under their own tag BrockenPlatform.
        Assert.Contains(GameObject.FindGameObjectsWithTag("Platform").Concat(GameObject.FindGameObjectsWithTag("BrockenPlatform")), p => p.name != "Plank 0(Clone)" && p.transform.position.y > PlayerScript.instance.transform.position.y);
    }

    [Fact]
    public void J08_TheGameOverPopupRestartsAndGoesToTheMenu()
    {
        Play.Round();
        Play.Miss();
        Play.Mark();
        // Rate, share and the ad-removal purchase in one run; the purchase must be reported as not
        // paid.
        Play.Run("press GameOverPopup RateButtonClicked", "press GameOverPopup ShareButtonClicked", "press GameOverPopup addRemovePurchased");
        Assert.Contains("Device: opens " + Variables.appStoreLink, Play.Printed);
        Assert.Contains("startActivity", Play.Printed);
        Assert.Contains("Google Play: purchase of " + InAppController.addRemoveId + " not paid", Play.Printed);
        // Restart must bring play back with the main menu items hidden.
        Play.Run("press GameOverPopup RestartButtonClicked", "wait 0.1");
        Assert.Equal(Game.GameState.Playing, Game.gameState);
        Assert.False(GamePlayGUI.instance.mainMenuStuffs.activeSelf);
        Play.Miss();
        // Main Menu needs 0.6 s before the state is Start and the menu items are shown again.
        Play.Run("press GameOverPopup MainMenuButtonClicked", "wait 0.6");
        Assert.Equal(Game.GameState.Start, Game.gameState);
        Assert.True(GamePlayGUI.instance.mainMenuStuffs.activeSelf);
        Play.Run("press GamePlayGUI StartButtonClicked");
        Play.Miss();
        // Player selection must close the popup at once and create the PlayerSelection clone.
        Play.Run("press GameOverPopup PlayerSelectionScreen");
        Assert.False(GameOverPopupScript.instance);
        Assert.NotNull(GameObject.Find("PlayerSelection(Clone)"));
    }

    [Fact]
    public void J09_ReachingTheNextBirdsScoreUnlocksIt()
    {
        Play.Round();
        // With the score string at 100, one more shot must unlock the bird at index 1, which J10
        // lists as locked at 100; the saved string begins 1,1,0, so index 0 stays unlocked and
        // index 2 stays locked.
        GameManager.instance.score = "100";
        Play.Shoot(0.6f);
        Assert.Equal(1, Game.playerUnloackStatus[1]);
        Assert.StartsWith("1,1,0", PlayerPrefs.GetString("Player Unloack Status"));
    }

    [Fact]
    public void J10_PlayerSelectionListsEveryBirdAndSelectsAnUnlockedOne()
    {
        // Set to null before the round and indexed right after Play.Round, so starting the round
        // must fill the array again.
        Game.playerUnloackStatus = null;
        Play.Round();
        Game.playerUnloackStatus[3] = 1;
        Play.Miss();
        Play.Run("press GameOverPopup PlayerSelectionScreen", "wait 0.2");
        // Index 3 was unlocked by hand, so Cardinal shows a select button while every other locked
        // bird shows its score, rising by 50 from 100 to 400.
        Assert.Contains("player selection (Robin selected, Kingfisher locked at 100, Parakeet locked at 150, Cardinal select button, Grosbeak locked at 250, Finch locked at 300, Rosy Finch locked at 350, Bluebird locked at 400)", Host.Status());
        // The Share Button's click sound must be the very clip that SoundFxManager holds as
        // buttonTapSound.
        Assert.Same(SoundFxManager.instance.buttonTapSound, GameObject.Find("Share Button").GetComponent<UIButton>().soundOnClick);
        Play.Mark();
        // The video ad must be shown, the purchase of the first bird reported unpaid and the share
        // must start an activity.
        Play.Run("press PlayerSelection ShowVedioAdd", "press PlayerSelection buyPlayerOne", "press PlayerSelection ShareButtonClicked");
        Assert.Contains("Ad: video shown", Play.Printed);
        Assert.Contains("purchase of " + InAppController.playerFirstId + " not paid", Play.Printed);
        Assert.Contains("startActivity", Play.Printed);
        // Bird 1 is still locked, so its select press hits a hidden button and Robin stays
        // selected.
        Play.Run("press BirdItem 1 SelectButtonClicked", "wait 0.1");
        Assert.Contains("The button for SelectButtonClicked is hidden", Play.Printed);
        Assert.Contains("Robin selected, Kingfisher locked at 100,", Host.Status());
        // Bird 3 is unlocked: it becomes the current player, its image is shown and Robin's is
        // hidden.
        Play.Run("press BirdItem 3 SelectButtonClicked", "wait 0.1");
        Assert.Equal(3, Game.currentPlayerIndex);
        Assert.True(PlayerScript.instance.playerImage[3].gameObject.activeSelf);
        Assert.False(PlayerScript.instance.playerImage[0].gameObject.activeSelf);
        // With playerOneStatus at 1, pressing buyPlayerOne must select bird 1 and the round must
        // be back in play within 0.1 s.
        Game.playerOneStatus = 1;
        Play.Run("press GamePlayGUI StartButtonClicked");
        Play.Miss();
        Play.Run("press GameOverPopup PlayerSelectionScreen", "press PlayerSelection buyPlayerOne", "wait 0.1");
        Assert.Equal(1, Game.currentPlayerIndex);
        Assert.Equal(Game.GameState.Playing, Game.gameState);
    }

    [Fact]
    public void J11_SoundAndMusicTogglesMuteAndAreSaved()
    {
        Play.Boot();
        // The camera move to the options screen gets 0.5 s before the sound toggle is pressed.
        Play.Run("press GUI Camera MoveCameraTo Options Screen", "wait 0.5", "press AudioSettings SoundONOFFButtonClicked");
        var settings = AudioSettings.instance;
        Assert.Equal(1, settings.soundButton.StateNum);
        Assert.Contains("options screen (Sound Off, Music On)", Host.Status());
        // The default of 1 makes the check pass only on a saved 0.
        Assert.Equal(0, PlayerPrefs.GetInt("Sound Status", 1));
        // Turning the sound off must not mute the menu music.
        Assert.False(GameObject.Find("Menu Music").GetComponent<AudioSource>().mute);
        Play.Run("press AudioSettings MusicONOFFButtonClicked");
        Assert.True(GameObject.Find("Menu Music").GetComponent<AudioSource>().mute);
        Assert.Contains("options screen (Sound Off, Music Off)", Host.Status());
        // A second music press turns the music on again, back to state 0.
        Play.Run("press AudioSettings MusicONOFFButtonClicked");
        Assert.Equal(0, settings.musicButton.StateNum);
        // With the field set back to 1, the game scene must still bring the effects up muted and
        // the music on.
        AudioSettings.soundStatus = 1;
        Play.Run("press MainScreen PlayButtonClicked", "wait 0.1");
        Assert.True(SoundFxManager.instance.perfectHitSound.mute);
        Assert.False(SoundFxManager.instance.gameMusic.mute);
    }

    [Fact]
    public void J12_TheSavedGameOutlivesANewStartAndResetClearsIt()
    {
        // Scenes.Start is given a temporary file for the saved game and is called a second time
        // after quit.
        var file = System.IO.Path.GetTempFileName();
        Play.Boot();
        Scenes.Start(file);
        Play.Run("press MainScreen PlayButtonClicked", "wait 0.1", "press GamePlayGUI StartButtonClicked");
        Play.Shoot(0.6f);
        Play.Miss();
        Play.Run("quit");
        PlayerPrefs.Save();
        // Zeroing the field after PlayerPrefs.Save means that only the file can bring back the
        // high score of 1 that the second start must show.
        Game.highScore = 0;
        Scenes.Start(file);
        Assert.Equal(1, Game.highScore);
        MainScreen.instance.resetButton.SetActive(true);
        Play.Run("press MainScreen ResetButtonClicked", "wait 0.1");
        Assert.Equal(0, Game.highScore);
        Assert.Equal(0, PlayerPrefs.GetInt("High Score"));
    }

    [Fact]
    public void J13_PurchasesAreAnsweredUnpaidUnlessTheTestPays()
    {
        Play.Round();
        Play.Miss();
        Play.Mark();
        Play.Run("press GameOverPopup addRemovePurchased", "press GameOverPopup addRemovePurchased");
        // Splitting on the phrase and taking one away counts its occurrences: two presses must
        // give two failures, since a text with two occurrences splits into three pieces.
        Assert.Equal(2, Play.Printed.Split("purchase failed").Length - 1);
        Assert.Equal(0, Game.addPurchasedStatus);
        // Raising the store's success event with the ad-removal id must set and save Add Purchased
        // to 1; 0.1 s later GamePlayGUI.instance must be a different object.
        GoogleIABManager.purchaseSucceededEvent(new GooglePurchase { productId = InAppController.addRemoveId });
        Assert.Equal(1, Game.addPurchasedStatus);
        Assert.Equal(1, PlayerPrefs.GetInt("Add Purchased"));
        var gui = GamePlayGUI.instance;
        Play.Run("wait 0.1");
        Assert.NotSame(gui, GamePlayGUI.instance);
        Assert.True(Game.isReadyForAppStore);
    }

    [Fact]
    public void J14_RestoreAsksTheStoreAndShowsItsAnswer()
    {
        Play.Boot();
        Play.Run("wait 0.1");
        Play.Mark();
        Play.Run("press Options Screen RestorePurchasesButtonClicked");
        // Each expected text spans two printed lines joined by a newline, so the store's answer
        // must follow the shown activity view directly, and the alert must follow the hidden one.
        Assert.Contains("Activity view: shown\nStore: nothing paid to restore", Play.Printed);
        Assert.Contains("Activity view: hidden\nAlert: Restore Successful", Play.Printed);
    }

    [Fact]
    public void J15_AdsStopOnceAdRemovalIsBought()
    {
        Play.Round();
        Play.Miss();
        // A miss with ads on shows an interstitial.
        Assert.Contains("Ad: interstitial shown", Play.Printed);
        // With ad removal saved as bought, the text printed after Play.Mark, across two more
        // rounds, must hold no interstitial and no banner.
        Game.addPurchasedStatus = 1;
        Game.SaveGameSettings();
        Play.Run("press GameOverPopup RestartButtonClicked", "wait 0.1");
        Play.Mark();
        Play.Miss();
        Play.Run("press GameOverPopup RestartButtonClicked", "wait 0.1");
        Play.Shoot(0.6f);
        Play.Miss();
        Assert.DoesNotContain("Ad: interstitial", Play.Printed);
        Assert.DoesNotContain("Ad: banner shown", Play.Printed);
    }

    [Fact]
    public void J16_ShareSendsTheBestScoreAndRateOpensTheStore()
    {
        Play.Round();
        Play.Shoot(0.6f);
        Play.Miss();
        Play.Mark();
        Play.Run("press GameOverPopup ShareButtonClicked", "press GamePlayGUI RateButtonClicked");
        Assert.Contains("EXTRA_TEXT, " + Variables.appShareLink + "\n I scored 1 in", Play.Printed);
        Assert.Contains("currentActivity.startActivity(android.content.Intent", Play.Printed);
        Assert.Contains("Device: opens " + Variables.appStoreLink, Play.Printed);
    }

    [Fact]
    public void J17_BackToastsThenQuitsAndRestartsFromThePopup()
    {
        Play.Round();
        // A back press during play only shows the toast and does not quit.
        Play.Run("back");
        Assert.Contains("Toast: Press again to quit", Play.Printed);
        Assert.False(Engine.quitRequested);
        Play.Miss();
        // After a miss, back must restart the round, marked by GamePlayGUI.isRestarted.
        Play.Run("back", "wait 0.1");
        Assert.Equal(Game.GameState.Playing, Game.gameState);
        Assert.True(GamePlayGUI.isRestarted);
        // In the new round the first back press shows the toast, and the second, one second later,
        // must quit.
        Play.Run("back", "wait 1", "back");
        Assert.True(Engine.quitRequested);
    }

    [Fact]
    public void J18_SaveMeCountsDownAndResumesAfterTheVideo()
    {
        Play.Round();
        // After 2.1 s the countdown must read 3.
        Play.Run("press GamePlayGUI ShowSaveMePopup", "wait 2.1");
        Assert.Equal("3", SaveMeScript.instance.Timer.text);
        // The state is forced to GameOver so the test can see the video bring the round back to
        // Playing, close the popup and play the reached sound.
        Game.gameState = Game.GameState.GameOver;
        Play.Run("press SaveMe SaveMeButtonClicked", "wait 0.1");
        Assert.Contains("Ad: video shown", Play.Printed);
        Assert.False(SaveMeScript.instance);
        Assert.Equal(Game.GameState.Playing, Game.gameState);
        Assert.True(SoundFxManager.instance.playerReached.isPlaying);
        // Left alone, the popup must keep the round playing through 5.5 s and end it within the
        // next second.
        Play.Run("press GamePlayGUI ShowSaveMePopup", "wait 5.5");
        Assert.Equal(Game.GameState.Playing, Game.gameState);
        Play.Run("wait 1");
        Assert.Equal(Game.GameState.GameOver, Game.gameState);
        // Cancel must end the round.
        Play.Run("press GameOverPopup RestartButtonClicked", "wait 0.1", "press GamePlayGUI ShowSaveMePopup", "press SaveMe CancelButtonClicked");
        Assert.Equal(Game.GameState.GameOver, Game.gameState);
    }

    [Fact]
    public void J19_PauseStopsTapsAndItsButtonsGoOn()
    {
        Play.Round();
        // Paused, a tap a second later must not extend the rope, and the pause screen must stand
        // at x -20.
        Play.Run("press PauseScreen BringItForward", "wait 1", "tap", "wait 0.1");
        Assert.Equal(Game.GameState.Pause, Game.gameState);
        Assert.Equal(new Vector3(-20, 20, 2), PauseScreenScript.instance.transform.position);
        Assert.False(InputScript.instance.extendRope);
        // Resume must bring play back, with the screen moved to x -14 after 1 s.
        Play.Run("press PauseScreen ResumeButtonClicked", "wait 1");
        Assert.Equal(Game.GameState.Playing, Game.gameState);
        Assert.Equal(new Vector3(-14, 20, 2), PauseScreenScript.instance.transform.position);
        // Restart and Main Menu from the pause screen must each take effect within 1 s.
        Play.Run("press PauseScreen BringItForward", "press PauseScreen RestartButtonClicked", "wait 1");
        Assert.Equal(Game.GameState.Playing, Game.gameState);
        Assert.True(GamePlayGUI.isRestarted);
        Play.Run("press PauseScreen BringItForward", "press PauseScreen MainMenuButtonClicked", "wait 1");
        Assert.Equal(Game.GameState.Start, Game.gameState);
    }

    [Fact]
    public void J20_TheBackgroundScrollsRainsAndBringsTheMoon()
    {
        Play.Round();
        var bg = BackgroundMovementScript.instance;
        var tile = GameObject.Find("Bg1").transform;
        var cloud = GameObject.Find("Cloud 0").transform;
        bool flashed = false;
        while (bg.oddtextureCounter == 0) Play.Shoot(0.6f);
        Assert.Same(bg.bg1Texture[0], tile.GetComponent<Renderer>().material.mainTexture);
        Assert.Equal(20, tile.localPosition.y);
        Assert.True(bg.transform.position.y < 0);
        // Samples the status every 0.02 s for 600 steps, 12 s in all, so a flash seen in any of
        // them counts.
        for (int i = 0; i < 600; i++) { Play.Run("wait 0.02"); flashed |= Host.Status().Contains(", lightning"); }
        Assert.True(flashed);
        Assert.Contains(", rain,", Host.Status());
        while (bg.eventextureCounter == 0) Play.Shoot(0.6f);
        Assert.True(cloud.localPosition.y > 3);
        Play.Run("wait 10");
        Assert.Contains("sky Bg1 day / Bg2 rain, moon,", Host.Status());
        Assert.True(bg.starPfx.emit);
        // A cloud put at x 5 on the camera's height must be switched off within 2 s.
        cloud.position = new Vector3(5, Camera.main.transform.position.y, 0);
        Play.Run("wait 2");
        Assert.False(cloud.gameObject.activeSelf);
    }

    [Fact]
    public void J21_TheFaderCoversEachScreenChange()
    {
        Play.Boot();
        var fader = FaderScript.instance.faderPanel;
        // Right after the camera move starts, input must be blocked and the fader brought forward.
        Play.Run("press GUI Camera MoveCameraTo Options Screen");
        Assert.True(UIManager.instance.blockInput);
        Assert.Equal(UIPanelManager.SHOW_MODE.BringInForward, fader.mode);
        // A press while blocked must print that input is blocked; the GUI camera must reach x 20
        // by 0.2 s, and the fader must go back with input freed 0.1 s later.
        Play.Run("press MainScreen PlayButtonClicked", "wait 0.2");
        Assert.Contains("Input is blocked", Play.Printed);
        Assert.Equal(20, MainMenuCameraMovement.GUICameraTransform.position.x);
        Play.Run("wait 0.1");
        Assert.False(UIManager.instance.blockInput);
        Assert.Equal(UIPanelManager.SHOW_MODE.BringInBack, fader.mode);
        // Back must return the camera to x 0 without loading another scene.
        Play.Run("press Options Screen BackButtonClicked", "wait 0.5");
        Assert.Equal(0, MainMenuCameraMovement.GUICameraTransform.position.x);
        Assert.Equal("Main Menu", Application.loadedLevelName);
        // After a real Play press, the fader found again through FaderScript.instance must be
        // back.
        Play.Run("press MainScreen PlayButtonClicked", "wait 0.2");
        Assert.Equal(UIPanelManager.SHOW_MODE.BringInBack, FaderScript.instance.faderPanel.mode);
    }

    [Fact]
    public void J22_AnAlertRunsItsMethodAfterItsButton()
    {
        Play.Boot();
        Play.Run("wait 0.1");
        // Choosing Yes must call RateButtonClicked on MainScreen after more than 0.2 s and by 0.3
        // s, hence the two waits.
        NativeAlertManager.instance.ShowAlertWindowWithButtons("Rate", "Like it?", "Yes", "No", "Yes", "RateButtonClicked", MainScreen.instance);
        Assert.Contains("Alert: Rate - Like it? [Yes] [No]", Play.Printed);
        Play.Run("alert Yes", "wait 0.2");
        Assert.DoesNotContain("Device: opens", Play.Printed);
        Play.Run("wait 0.1");
        Assert.Contains("Device: opens " + Variables.appStoreLink, Play.Printed);
    }

    [Fact]
    public void J23_PressingAButtonShrinksItAndReleasingRestoresIt()
    {
        Play.Boot();
        // The expected text follows the stub's Vector3.ToString, which drops trailing zeros, so
        // the press scale shows as 0.8 and the released scale as 1.
        Play.Run("wait 0.1", "click Play Button");
        Assert.Contains("Play Button: scale (0.8, 0.8, 0.8) pressed, (1, 1, 1) released", Play.Printed);
    }

    [Fact]
    public void J24_AnyRuntimeButTheEditorGetsTheAndroidClient()
    {
        // No scene is needed: the factory is called directly, and with Application.isEditor always
        // false in the stub it must give an AndroidClient.
        Assert.IsType<AndroidClient>(PlayGamesClientFactory.GetPlatformPlayGamesClient());
    }
}
