/*
 * Drives the level-select and car-select menus and checks the PlayerPrefs values they read and
 * write. These cover unlocked levels, coins, night mode, owned cars and the chosen car and level.
 * Each test builds a menu with Levels or Cars, calls the button handlers directly, and checks
 * visible objects, text, sounds, vibrations and scene loads.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : Play
{
    /// <summary>
    /// Every lock starts active, so any lock found inactive after setup was unlocked by the menu.
    /// </summary>
    static LevelSelect Levels(int count = 4) { return Make<LevelSelect>(l => l.Locks = Inactive(count).Select(g => { g.SetActive(true); return g; }).ToArray()); }

    static CarSelect Cars()
    {
        // Three cars priced 0, 300 and 900, with the spawn point at (0,1,0) that the shown car is
        // placed on.
        return Make<CarSelect>(c => { c.guns = Inactive(3); c.gunsInfo = Inactive(3); c.Values = new[] { 0, 300, 900 }; c.spawnPoint.position = new Vector3(0, 1, 0); });
    }

    static bool[] Shown(GameObject[] list) { return list.Select(g => g.activeSelf).ToArray(); }

    [Fact]
    public void LevelSelectScreenOpensTheUnlockedLevelsAndANewPlayersFirst()
    {
        LevelSelect menu = Levels();
        // A new player has only level 0 unlocked; a stored LevelNum1 of 2 unlocks two levels.
        Assert.Equal(new[] { false, true, true, true }, Shown(menu.Locks));
        Assert.False(menu.nightMode.isOn);

        Fresh();
        PlayerPrefs.SetInt("NightMode", 3);
        PlayerPrefs.SetInt("LevelNum1", 2);
        PlayerPrefs.SetInt("Coins", 120);
        menu = Levels();
        Assert.Equal(new[] { false, false, true, true }, Shown(menu.Locks));
        // A stored NightMode of 3 turns the toggle on, and the coin total is shown as text.
        Assert.True(menu.nightMode.isOn);
        Assert.Equal("120", menu.scoreText.text);
    }

    [Fact]
    public void ChoosingALevelOpensTheCarMenuOnlyWhenUnlocked()
    {
        LevelSelect menu = Levels();
        menu.LevelSelectMenu.SetActive(true);
        menu.LoadLevel(1);
        // Choosing a locked level vibrates and leaves the car menu closed. An unlocked level saves
        // CarLevelID and swaps the menus, with each call playing a button sound.
        Assert.Equal(1, Handheld.vibrations);
        Assert.False(menu.CarSelectMenu.activeSelf);
        menu.LoadLevel(0);
        Assert.Equal(0, PlayerPrefs.GetInt("CarLevelID"));
        Assert.True(menu.CarSelectMenu.activeSelf);
        Assert.False(menu.LevelSelectMenu.activeSelf);
        Assert.Equal(2, menu.buttonAudioSource.plays);
        menu.UnLockAllLevels();
        // With four locks, unlocking all levels stores 4 and hides every lock.
        Assert.Equal(4, PlayerPrefs.GetInt("LevelNum1"));
        Assert.DoesNotContain(true, Shown(menu.Locks));
        menu.LoadLevel(3);
        Assert.Equal(3, PlayerPrefs.GetInt("CarLevelID"));
    }

    [Fact]
    public void NightModeIsSavedAfterTheToggleSettles()
    {
        LevelSelect menu = Levels();
        menu.nightMode.isOn = true;
        menu.SetNightMode();
        Run(0.2f);
        // The setting is saved between 0.2 and 0.4 s after the call, and turning the toggle off
        // stores 0 again.
        Assert.Equal(0, PlayerPrefs.GetInt("NightMode"));
        Run(0.2f);
        Assert.Equal(3, PlayerPrefs.GetInt("NightMode"));
        menu.nightMode.isOn = false;
        menu.SetNightMode();
        Run(0.4f);
        Assert.Equal(0, PlayerPrefs.GetInt("NightMode"));
    }

    [Fact]
    public void CarSelectScreenGivesCarZeroOnceAndShowsTheSavedCar()
    {
        CarSelect menu = Cars();
        // The first open marks car 0 as owned with 3, so neither the lock nor the buy button
        // shows.
        Assert.Equal(3, PlayerPrefs.GetInt("Car0"));
        Assert.False(menu.Lock.activeSelf || menu.Buy.activeSelf);
        Assert.Equal(0.35f, menu.damageImg.fillAmount);

        PlayerPrefs.SetInt("Car0", 0);
        PlayerPrefs.SetInt("CarID", 1);
        PlayerPrefs.SetInt("Coins", 50);
        menu = Cars();
        // With Car0 set back to 0, reopening does not restore it. The saved CarID 1 selects the
        // 300-coin car, which is placed at the spawn point and shown locked with a buy button.
        Assert.Equal(0, PlayerPrefs.GetInt("Car0"));
        Assert.Equal(new[] { false, true, false }, Shown(menu.guns));
        Assert.True(menu.gunsInfo[1].activeSelf);
        Assert.Equal(new Vector3(0, 1, 0), menu.guns[1].transform.position);
        Assert.Equal(0.5f, menu.accuracyImg.fillAmount);
        Assert.Equal("300", menu.CarValue.text);
        Assert.Equal("50", menu.TotalScore.text);
        Assert.True(menu.Lock.activeSelf && menu.Buy.activeSelf);
    }

    [Fact]
    public void BrowsingStopsAtBothEndsAndSavesTheShownCar()
    {
        CarSelect menu = Cars();
        menu.NextCar();
        menu.NextCar();
        menu.NextCar();
        // NextCar stops at the last car, and PrevCar stops at the first; each move saves the shown
        // index as CarID.
        Assert.Equal(new[] { false, false, true }, Shown(menu.guns));
        Assert.Equal(2, PlayerPrefs.GetInt("CarID"));
        Assert.Equal("900", menu.CarValue.text);
        Assert.Equal(0.54f, menu.stabilityImg.fillAmount);
        Assert.True(menu.Lock.activeSelf);
        menu.GetGunIndex(1);
        menu.PrevCar();
        menu.PrevCar();
        Assert.Equal(new[] { true, false, false }, Shown(menu.guns));
        Assert.Equal(0, PlayerPrefs.GetInt("CarID"));
        Assert.False(menu.Lock.activeSelf);
        menu.HideAllCharacters();
        menu.ResumeSelectedCharacters();
        Assert.True(menu.guns[0].activeSelf && menu.gunsInfo[0].activeSelf);
        // Seven button sounds are played across these calls.
        Assert.Equal(7, menu.buttonAudioSource.plays);
    }

    [Fact]
    public void BuyingNeedsEnoughCoins()
    {
        CarSelect menu = Cars();
        menu.GetGunIndex(1);
        PlayerPrefs.SetInt("Coins", 299);
        menu.BuyCar();
        // 299 coins is below the price of 300, so the shop opens and the phone vibrates. With 500
        // coins the purchase leaves 200 and marks Car1 as 3.
        Assert.True(menu.Shop.activeSelf);
        Assert.Equal(1, Handheld.vibrations);
        Assert.NotEqual(3, PlayerPrefs.GetInt("Car1"));
        PlayerPrefs.SetInt("Coins", 500);
        menu.BuyCar();
        Assert.Equal(3, PlayerPrefs.GetInt("Car1"));
        Assert.Equal("200", menu.TotalScore.text);
        Assert.False(menu.Lock.activeSelf || menu.Buy.activeSelf);
        menu.GetGunIndex(2);
        menu.UnLockAllCharacters();
        Assert.Equal(3, PlayerPrefs.GetInt("Car2"));
        Assert.False(menu.Lock.activeSelf || menu.Buy.activeSelf);
    }

    [Fact]
    public void SelectingAnOwnedCarLoadsTheDayOrNightLevel()
    {
        foreach (int night in new[] { 0, 3 })
        {
            Fresh();
            PlayerPrefs.SetInt("NightMode", night);
            CarSelect menu = Cars();
            menu.LevelNameNight = "Night";
            menu.GetGunIndex(1);
            menu.SelectCar();
            // Selecting an unowned car opens the shop instead of loading.
            Assert.True(menu.Shop.activeSelf);
            Assert.Equal(1, Handheld.vibrations);
            menu.GetGunIndex(0);
            PlayerPrefs.SetInt("CarID", 2);
            menu.SelectCar();
            Assert.DoesNotContain(true, Shown(menu.guns));
            // Selecting the owned car saves the shown index 0 over the stored 2 and hides every
            // car. Loading goes from 0% to 100% within 0.04 s, and the menu is destroyed once the
            // scene loads.
            Assert.Equal(0, PlayerPrefs.GetInt("CarID"));
            Assert.True(menu.Loading.activeSelf);
            Assert.Equal("0%", menu.loadingText.text);
            Run(0.04f);
            Assert.Equal("100%", menu.loadingText.text);
            Run(0.02f);
            Assert.False(menu);
            Assert.Equal(night == 3 ? "Night" : "MainLevel", SceneManager.GetActiveScene().name);
        }
    }

    [Fact]
    public void SettingsPoseMovesTheCarAsideAndBack()
    {
        CarSelect menu = Cars();
        menu.sidePointWhileSettings.position = new Vector3(3, 1, 0);
        menu.sidePointWhileSettings.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        menu.sidePointWhileSettings.rotation = Quaternion.Euler(0, 90, 0);
        menu.CharacterWhileSetting(true);
        Transform car = menu.guns[0].transform;
        Run(0.5f);
        // After 0.5 s the car is halfway to the side point in x but has turned only 15 of 90
        // degrees. By 3.5 s it matches the side point's position, scale and yaw, and 4 s after
        // switching back it returns to the spawn point at unit scale.
        Assert.Equal(1.5f, car.position.x, 1);
        Assert.Equal(15f, car.eulerAngles.y, 1);
        Run(3f);
        Assert.Equal(new Vector3(3, 1, 0), car.position);
        Assert.Equal(0.5f, car.localScale.x);
        Assert.Equal(90f, car.eulerAngles.y, 1);
        menu.CharacterWhileSetting(false);
        Run(4f);
        Assert.Equal(new Vector3(0, 1, 0), car.position);
        Assert.Equal(Vector3.one, car.localScale);
    }

    [Fact]
    public void SelectionMoodLoadsBuildIndexThree()
    {
        SelectionMood mood = Make<SelectionMood>();
        mood.LoadTheLevel();
        Assert.True(mood.Loading.activeSelf);
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void CarControlsSettingsClick()
    {
        CarControlsSettings settings = Make<CarControlsSettings>();
        settings.SteeringControls();
        settings.TiltControl();
        settings.ButtonsControls();
        Assert.Equal(3, settings.buttonAudioSource.plays);
    }
}
