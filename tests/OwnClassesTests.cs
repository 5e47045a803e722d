/*
 * Builds game components through the shared test base, advances simulated time with Run, and
 * checks the resulting state: typed text, stored coins, car and camera transforms, crate position
 * and bomb-button visibility. The driving and camera tests press OkButton after a short Run before
 * they expect the car to act.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class OwnClassesTests : Play
{
    [Fact]
    public void TextTyperTypesLetterByLetterAndStartsOverOnANewText()
    {
        TextTyper typer = Make<TextTyper>(t => t.letterDelay = 0.1f);
        typer.StartTexting("Find the chest");
        Run(0.5f);
        // "Find the chest" has 14 letters, so at 0.1 s per letter, 0.5 s must leave it part-typed.
        Assert.True(Typed(typer).Length > 1 && Typed(typer).Length < 14);
        Assert.StartsWith(Typed(typer), "Find the chest");
        typer.StartTexting("Go");
        // A new text restarts typing at once from its first letter.
        Assert.Equal("G", Typed(typer));
        Run(2f);
        Assert.Equal("Go", Typed(typer));
    }

    [Fact]
    public void MainMenuPaysTheAdmobRewardOnce()
    {
        AdsManager ads = Make<AdsManager>();
        MainMenu menu = Make<MainMenu>();
        Run(0.1f);
        RewardBasedVideoAd.Instance.SetLoaded();
        ads.ShowAdmobRewardBasedVideo(5);
        Run(0.1f);
        Assert.Equal(100, PlayerPrefs.GetInt("Coins"));
        Assert.True(menu.inappScreen.activeSelf && menu.yesRewardedVideo.activeSelf);
        // The cleared flag is what keeps the reward from being paid a second time.
        Assert.False(ads.mainMenuReward);
    }

    [Fact]
    public void SpawnedCarDrivesWithVerticalOnlyOnceStarted()
    {
        LevelManager level = Level();
        Run(0.1f);
        GameStateManager.instance.OkButton();
        var idle = (GameObject)Object.Instantiate(level.player[0], new Vector3(5, 0, 0), Quaternion.identity);
        Transform car = Object.FindObjectOfType<PlayerMovement>().transform;
        Input.SetAxis("Vertical", 1);
        Run(1f);
        // One second of full throttle moves the spawned car about 10 units forward.
        Assert.Equal(10f, car.position.z, 1);
        // The extra copy stays put, so only the spawned car answers input.
        Assert.Equal(0f, idle.transform.position.z);
        Input.SetAxis("Vertical", 0);
        Input.SetAxis("Horizontal", 1);
        Run(1f);
        // One second of full steering turns the car about 60 degrees.
        Assert.Equal(60f, car.eulerAngles.y, 1);
    }

    [Fact]
    public void CameraFollowsTheSpawnedCarBehindAndLooksAtIt()
    {
        Level(l => l.spawnPoint.position = new Vector3(3, 0, 7));
        Run(0.1f);
        GameStateManager.instance.OkButton();
        Run(3f);
        Transform cam = Camera.main.transform;
        Vector3 toCar = new Vector3(3, 0, 7) - cam.position;
        // The camera ends 10 units behind the car at z 7, on the same x.
        Assert.Equal(-3f, cam.position.z, 1);
        Assert.Equal(3f, cam.position.x, 1);
        Assert.Equal(0f, Vector3.Distance(cam.forward, toCar / toCar.magnitude), 2);
    }

    [Fact]
    public void WoodenCrateMovesToTheSpawnPointAfterTwoSeconds()
    {
        WoodenCrateManger crates = Make<WoodenCrateManger>(m => m.currentspanpoint.transform.position = new Vector3(4, 2, 0));
        Run(1.9f);
        Assert.Equal(0f, crates.Crates.transform.position.x);
        // The crate is still at x 0 at 1.9 s and only moves once 2 s have passed.
        Run(0.2f);
        Assert.Equal(4f, crates.Crates.transform.position.x);
    }

    [Fact]
    public void BombButtonShowsWhileThePlayerIsInside()
    {
        On_ColliderEnter zone = Make<On_ColliderEnter>();
        zone.gameObject.SendMessage("OnTriggerEnter", Body("Car"));
        Assert.False(zone.bombbtn.activeSelf);
        zone.gameObject.SendMessage("OnTriggerEnter", Body("Player"));
        Assert.True(zone.bombbtn.activeSelf);
        zone.gameObject.SendMessage("OnTriggerExit", Body("Car"));
        // Only the Player leaving the zone hides the button; a Car leaving does not.
        Assert.True(zone.bombbtn.activeSelf);
        zone.gameObject.SendMessage("OnTriggerExit", Body("Player"));
        Assert.False(zone.bombbtn.activeSelf);
    }
}
