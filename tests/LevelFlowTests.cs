/*
 * Plays the level flow through GameStateManager: the objective screen with and without a cut
 * scene, spawning the chosen car, the countdown, completing, failing, pausing, leaving a level,
 * sound settings and the small panel switches. Most tests build a level with Level, advance time
 * with Run in 0.02 s frames and set Time.timeScale to show which steps follow scaled time. Some
 * loop over cases and call Fresh each time, so the manager is read through the static instance
 * rather than held in a local.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelFlowTests : Play
{
    /// <summary>
    /// Read anew on each use, so after Fresh and a new Level the test sees the new manager, not one
    /// captured earlier.
    /// </summary>
    GameStateManager Game { get { return GameStateManager.instance; } }

    [Fact]
    public void ObjectiveIsHandedOverAtLevelStartWithOrWithoutCutScene()
    {
        LevelManager level = Level();
        Run(0.02f);
        // One frame is enough for the objective screen and its no-cut-scene panel to open, for the
        // spawn point to hide, and for levelCash 500 to pass from the LevelManager to the manager.
        Assert.True(Game.gameObjectiveScreen.activeSelf && Game.gameObjectivePanelWithoutCutScene.activeSelf);
        Assert.False(level.spawnPoint.gameObject.activeSelf);
        Assert.Equal(500, Game.levelCash);
        Run(2f);
        // After 2 s the typer has written the whole objective.
        Assert.Equal("Reach the end", Typed(Game.objectiveTextTyperwithOutCutScene));

        foreach (bool mustWatch in new[] { false, true })
        {
            Fresh();
            Level(l => { l.haveCutScene = true; l.mustWatchCutScene = mustWatch; l.skipTime = 4; });
            Run(0.02f);
            Assert.True(Game.gameObjectivePanelWithCutScene.activeSelf);
            // The test closes the objective screen itself, so the later check can show whether it
            // comes back.
            Game.gameObjectiveScreen.SetActive(false);
            Run(3f);
            // About 3 s in, the skip button is up only when watching the cut scene is not
            // required; by about 5 s, past skipTime 4, the objective screen has reopened only in
            // that same case.
            Assert.Equal(!mustWatch, Game.objectiveButtonSBG.activeSelf);
            Run(2f);
            Assert.Equal(!mustWatch, Game.gameObjectiveScreen.activeSelf);
        }
        // The play button appears between 2.9 s and 3.1 s after this call.
        Game.ShowPlayButtonDuringObj();
        Run(2.9f);
        Assert.False(Game.objectiveButtonSBG.activeSelf);
        Run(0.2f);
        Assert.True(Game.objectiveButtonSBG.activeSelf);
    }

    [Fact]
    public void PlaySpawnsTheChosenCarWhileSkipCutSceneSpawnsNone()
    {
        PlayerPrefs.SetInt("CarID", 1);
        GameObject second = Engine.Prefab("Second");
        second.AddComponent<PlayerMovement>();
        // CarID 1 picks the second prefab, and the spawn point is moved to x = 2 so the spawn
        // position can be checked.
        LevelManager level = Level(l => { l.player = new[] { l.player[0], second }; l.spawnPoint.position = new Vector3(2, 0, 0); });
        Run(0.1f);
        // timeScale is halved before OK to show that OK puts it back to 1.
        Time.timeScale = 0.5f;
        Game.OkButton();
        PlayerMovement car = UnityEngine.Object.FindObjectOfType<PlayerMovement>();
        Assert.Equal("Second(Clone)", car.name);
        Assert.Equal(2f, car.transform.position.x);
        // The follow camera's target stays null until a frame runs after the spawn.
        Assert.Null(Camera.main.GetComponent<SmoothFollow>().target);
        Run(0.02f);
        Assert.Same(car.transform, Camera.main.GetComponent<SmoothFollow>().target);
        Assert.True(level.enemyWaveSystem.activeSelf && Game.timeBar.activeSelf);
        Assert.False(Game.gameObjectiveScreen.activeSelf);
        Assert.Equal(1f, Time.timeScale);

        Fresh();
        // With useTime false, skipping the cut scene spawns no car, keeps the time bar and
        // objective hidden, and shows the reward video button.
        Level(l => l.useTime = false);
        Run(0.1f);
        Game.SkipCutScene();
        Run(0.1f);
        Assert.Null(UnityEngine.Object.FindObjectOfType<PlayerMovement>());
        Assert.False(Game.timeBar.activeSelf || Game.gameObjectiveScreen.activeSelf);
        Assert.True(Game.rewardVideoBtn.activeSelf);
    }

    [Fact]
    public void CountdownRunsInScaledTimeAlarmsOnceAndFailsOnceAtZero()
    {
        Level();
        Run(0.04f);
        Assert.Equal(0f, Game.minutes);
        // Two frames in, minutes has dropped to 0 and the clock already reads 00:58.
        Assert.Equal("00:58", Game.timeText.text);
        Time.timeScale = 0.5f;
        // Two real seconds at half scale count as one game second, so the clock moves only to
        // 00:57.
        Run(2f);
        Assert.Equal("00:57", Game.timeText.text);
        Time.timeScale = 1f;
        Run(47.5f);
        AudioSource source = Game.GetComponent<AudioSource>();
        // Game time so far is 0.04 + 1 + 47.5 = 48.54 s with no sound; one more second brings the
        // alarm, played once.
        Assert.Empty(source.oneShots);
        Run(1f);
        Assert.Equal(new[] { Game.alarm }, source.oneShots);
        Run(15f);
        // Fifteen more seconds pass the one-minute limit, and the lose sound follows the alarm,
        // each played exactly once.
        Assert.Equal(new[] { Game.alarm, Game.loseEffect }, source.oneShots);
        Assert.Equal("Time Over.", Game.timesUpText.text);
        Assert.Equal("00:00", Game.timeText.text);
        Assert.True(Game.levelFailScreen.activeSelf);
    }

    [Fact]
    public void LevelCompletedPaysUnlocksOnlyTheNewestAndShowsRateOnSchedule()
    {
        GameStateManager game = Manager();
        game.levelCash = 250;
        PlayerPrefs.SetInt("CarLevelID", 2);
        PlayerPrefs.SetInt("LevelNum1", 3);
        // Completing with LevelNum1 at 3 unlocks 4, and a repeat leaves it at 4.
        game.LevelCompleted();
        Assert.Equal(4, PlayerPrefs.GetInt("LevelNum1"));
        Assert.Equal("Cash earned : 250", game.currentEarnedCash.text);
        Assert.True(game.levelCompletedScreen.activeSelf);
        // Completion leaves timeScale small but above zero.
        Assert.True(Time.timeScale > 0f && Time.timeScale < 0.001f);
        Assert.False(game.gameRateScreen.activeSelf);
        game.LevelCompleted();
        Assert.Equal(4, PlayerPrefs.GetInt("LevelNum1"));
        Assert.False(game.gameRateScreen.activeSelf);
        game.LevelCompleted();
        // With rateScreenCounter reset to 1 by Fresh, the rate screen opens on the third
        // completion, and three payments of 250 make 750.
        Assert.True(game.gameRateScreen.activeSelf);
        Assert.Equal(750, PlayerPrefs.GetInt("Coins"));
        Assert.False(game.congrates.activeSelf);

        game.gameRateScreen.SetActive(false);
        // Once RateGame is 3 the rate screen stays shut; with CarLevelID 9, four completions show
        // the congratulations panel and hide retry.
        PlayerPrefs.SetInt("RateGame", 3);
        PlayerPrefs.SetInt("CarLevelID", 9);
        game.retrybtn.SetActive(true);
        for (int i = 0; i < 4; i++) game.LevelCompleted();
        Assert.False(game.gameRateScreen.activeSelf || game.retrybtn.activeSelf);
        Assert.True(game.congrates.activeSelf);
    }

    [Fact]
    public void LevelFailedStopsTheClock()
    {
        Level();
        Run(1f);
        Time.timeScale = 0.2f;
        Game.timesUpText.text = "x";
        Game.LevelFailed();
        string clock = Game.timeText.text;
        // Three seconds after LevelFailed the clock text has not moved, timeScale is back to 1 and
        // the times-up text is empty.
        Run(3f);
        Assert.Equal(clock, Game.timeText.text);
        Assert.True(Game.levelFailScreen.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("", Game.timesUpText.text);
    }

    [Fact]
    public void PauseFreezesTimeAndResumeOrKeysRestoreIt()
    {
        // An AdsManager is made because pausing also asks for an ad.
        Make<AdsManager>();
        GameStateManager game = Manager();
        Make<PauseScreen>();
        Run(0.02f);
        game.PauseGame();
        Assert.True(game.gamePauseScreen.activeSelf);
        Assert.Equal(0.00001f, Time.timeScale);
        game.ResumeGame();
        Assert.False(game.gamePauseScreen.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        // The P and U keys, read by the PauseScreen in the next frame, set timeScale to 0 and back
        // to 1.
        Input.PressKey(KeyCode.P);
        Run(0.02f);
        Assert.Equal(0f, Time.timeScale);
        Input.PressKey(KeyCode.U);
        Run(0.02f);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void AfterALevelEachButtonLoadsItsSceneTwoSecondsLater()
    {
        var presses = new (Action<GameStateManager> press, string scene)[]
        {
            (g => g.RetryButton(), "Game 7"), (g => g.MainMenuButton(), "CanvasScene"),
            (g => g.LevelsButton(), "Level Selection"), (g => g.NextButton(), "Game 1"),
        };
        foreach (var (press, scene) in presses)
        {
            // Each button gets a fresh run inside the "Game 7" scene, so saved data and the
            // statics start over on every pass.
            Fresh();
            SceneManager.LoadScene("Game 7");
            Make<AdsManager>();
            PlayerPrefs.SetInt("CarLevelID", 4);
            GameStateManager game = Manager();
            Run(0.02f);
            Time.timeScale = 0.000001f;
            press(game);
            Assert.True(game.loading.activeSelf);
            Assert.Equal(1f, Time.timeScale);
            Run(1.9f);
            // The manager still exists at about 1.9 s and is gone by 2.1 s, when the new scene is
            // active.
            Assert.True(game);
            Run(0.2f);
            Assert.False(game);
            Assert.Equal(scene, SceneManager.GetActiveScene().name);
        }
        // Fresh clears saved data on every pass, so this 5 comes from the last press, Next,
        // raising CarLevelID from 4.
        Assert.Equal(5, PlayerPrefs.GetInt("CarLevelID"));
    }

    [Fact]
    public void SoundTogglesAreSavedAndReadBackByTheNextLevel()
    {
        GameStateManager game = Manager();
        Run(0.02f);
        game.ambientSound.isOn = true;
        game.Set_AmbientSound();
        game.ambientMusic.isOn = false;
        game.Set_AmbientMusic();
        // A toggle that is on is saved as 3 and one that is off as 0, and each switches its audio
        // source object.
        Assert.Equal(3, PlayerPrefs.GetInt("AmbientSound"));
        Assert.Equal(0, PlayerPrefs.GetInt("AmbientMusic"));
        Assert.True(game.buttonAudioSource.gameObject.activeSelf);
        Assert.False(game.bgMusicAudioSource.gameObject.activeSelf);

        PlayerPrefs.SetInt("AmbientMusic", 3);
        PlayerPrefs.SetInt("AmbientSound", 0);
        // A new manager reads the saved values back: music 3 turns its toggle on and sound 0 turns
        // its toggle off.
        GameStateManager next = Manager();
        Run(0.02f);
        Assert.True(next.ambientMusic.isOn);
        Assert.False(next.ambientSound.isOn);
    }

    [Fact]
    public void YesRateSavesAndOpensTheStorePage()
    {
        GameStateManager game = Manager();
        // Besides saving RateGame as 3, YesRate opens the store page, whose address is checked
        // through the log.
        string log = Logged(game.YesRate);
        Assert.Equal(3, PlayerPrefs.GetInt("RateGame"));
        Assert.Contains("details?id=" + Application.identifier, log);
    }

    [Fact]
    public void InAppPanelsAndObjectSwitches()
    {
        GameStateManager game = Manager();
        game.InappFailed();
        Assert.True(game.inappFailed.activeSelf);
        game.YesNoAdsPurchased();
        Assert.True(game.yesRemoveAds.activeSelf && !game.inappFailed.activeSelf);
        game.YesUnlockAllPurchased();
        Assert.True(game.yesUnlockedAll.activeSelf && !game.yesRemoveAds.activeSelf);
        game.RewardedVideoFailed();
        // Each in-app panel closes the one opened before it.
        Assert.True(game.inappScreen.activeSelf && game.noGameplayAd.activeSelf && !game.yesUnlockedAll.activeSelf);
        game.InappFailedButton();
        Assert.False(game.inappScreen.activeSelf || game.noGameplayAd.activeSelf);
        game.inappScreen.SetActive(true);
        game.yesGameplayAd.SetActive(true);
        Time.timeScale = 0f;
        game.GameplayAdFailed();
        Assert.False(game.inappScreen.activeSelf || game.yesGameplayAd.activeSelf);
        // GameplayAdFailed puts timeScale back to 1 from 0.
        Assert.Equal(1f, Time.timeScale);

        GameObject target = Inactive(1)[0];
        game.SetTrue(target);
        Assert.True(target.activeSelf);
        game.ToggleObject(target);
        Assert.False(target.activeSelf);
        // The second toggle turns the object on again, so SetFalse has something to switch off.
        game.ToggleObject(target);
        game.SetFalse(target);
        Assert.False(target.activeSelf);
        game.OnFadeImage();
        Assert.True(game.fadeImg.activeSelf);
    }

    [Fact]
    public void DeleteAndKeypadEnterDoNothingOutsideTheEditor()
    {
        GameStateManager game = Manager();
        game.levelCash = 30;
        PlayerPrefs.SetInt("Coins", 70);
        Input.PressKey(KeyCode.Delete);
        Input.PressKey(KeyCode.KeypadEnter);
        // Pressing both keys in a frame neither pays the level cash nor completes the level.
        Run(0.02f);
        Assert.Equal(70, PlayerPrefs.GetInt("Coins"));
        Assert.False(game.levelCompletedScreen.activeSelf);
    }

    [Fact]
    public void LevelLoadersEnableTheSavedLevelOfTheMissionType()
    {
        PlayerPrefs.SetInt("CarLevelID", 1);
        PlayerPrefs.SetInt("MissionL", 1);
        PlayerPrefs.SetInt("MissionS", 1);
        // No frame is run: each loader acts when Make activates it. With CarLevelID 1 and MissionL
        // 1 it enables index 1 of the L list only.
        LevelLoader loader = Make<LevelLoader>(l => { l.LevelsForMissionL = Inactive(3); l.LevelsForMissionS = Inactive(3); });
        Assert.True(loader.LevelsForMissionL[1].activeSelf);
        Assert.False(loader.LevelsForMissionS[1].activeSelf);
        PlayerPrefs.SetInt("MissionL", 0);
        // With testingGame set, levelNumber 3 picks index 2, and MissionL 0 picks the S list.
        loader = Make<LevelLoader>(l => { l.LevelsForMissionL = Inactive(3); l.LevelsForMissionS = Inactive(3); l.testingGame = true; l.levelNumber = 3; });
        Assert.True(loader.LevelsForMissionS[2].activeSelf);
        Assert.False(loader.LevelsForMissionL[2].activeSelf);
        LevelLoader1 plain = Make<LevelLoader1>(l => l.Levels = Inactive(3));
        // The plain loader enables the saved CarLevelID 1 as index 1, or levelNumber 1 as index 0
        // when testing.
        Assert.True(plain.Levels[1].activeSelf);
        plain = Make<LevelLoader1>(l => { l.Levels = Inactive(3); l.testingGame = true; l.levelNumber = 1; });
        Assert.True(plain.Levels[0].activeSelf);
    }

    [Fact]
    public void TheChosenCarIsShown()
    {
        PlayerPrefs.SetInt("CarID", 1);
        SelectedCharacter shown = Make<SelectedCharacter>(s => s.players = Inactive(2));
        Assert.True(shown.players[1].activeSelf);
        Assert.False(shown.players[0].activeSelf);
        GameObject car = Engine.Prefab("Car");
        car.AddComponent<Collider>();
        LevelSelectionWorld world = Make<LevelSelectionWorld>(w => { w.player = new[] { Engine.Prefab("Other"), car }; w.playerInsPos.position = new Vector3(1, 2, 3); });
        // Make alone spawns a clone of player[1] at playerInsPos, hides that marker and shows the
        // whole level.
        Collider copy = UnityEngine.Object.FindObjectOfType<Collider>();
        Assert.Equal("Car(Clone)", copy.name);
        Assert.Equal(new Vector3(1, 2, 3), copy.transform.position);
        Assert.False(world.playerInsPos.gameObject.activeSelf);
        Assert.True(world.wholeLevel.activeSelf);
    }
}
