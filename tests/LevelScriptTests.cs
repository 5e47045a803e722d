/*
 * Drives level triggers, enemy-clearing scripts, spawners, cameras, input and small utilities
 * through simulated frames. Each test builds components with Make, sends them trigger and
 * collision messages through Enter and Hit, and advances time with Run. It then checks which
 * objects are shown or hidden, what text is written and how many completions were paid. Timed
 * outcomes are bracketed by one run that stops just short of a delay and one that passes it, so a
 * changed delay shows up as a failed assertion.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class LevelScriptTests : Play
{
    /// <summary>
    /// Obtained in the constructor; tests read its fadeImg and levelFailScreen to see fades and
    /// level failures that scripts trigger through it.
    /// </summary>
    readonly GameStateManager game;

    public LevelScriptTests()
    {
        game = Manager();
        // With a payout of 1, the Coins preference read by Completed equals the number of
        // completions, so the asserted counts can be compared directly.
        game.levelCash = 1;
    }

    /// <summary>Levels completed so far (each pays levelCash 1); time runs on at full speed.</summary>
    static int Completed()
    {
        Time.timeScale = 1f;
        return PlayerPrefs.GetInt("Coins");
    }

    /// <summary>
    /// Enter and Hit dispatch by message name, so the script only needs a method with that name;
    /// the tag argument decides which branch of the script runs.
    /// </summary>
    static void Enter(Component c, string tag) { c.gameObject.SendMessage("OnTriggerEnter", Body(tag)); }
    static void Hit(Component c, string tag) { c.gameObject.SendMessage("OnCollisionEnter", new Collision(Body(tag))); }
    /// <summary>
    /// Object.Destroy takes effect at the end of the frame, so scripts that count tagged objects
    /// only see the change after the next Run; that is why every Clear is followed by a short Run.
    /// </summary>
    static void Clear(string tag) { foreach (GameObject go in GameObject.FindGameObjectsWithTag(tag)) Object.Destroy(go); }

    [Fact]
    public void FinishLinesCompleteOnceForTheirTag()
    {
        var car = Make<OnTriggerForCarLevelFinish>();
        var bike = Make<OnTriggerForBikeLevelFinish>();
        var drop = Make<OnTriger_Enter>();
        // Wrong-tag entries come first and must leave the count at 0; each finish line then gets
        // its own tag twice, and the total of 3 proves each line pays only on its first matching
        // entry.
        Enter(car, "Bike");
        Enter(bike, "Car");
        Enter(drop, "Car");
        Assert.Equal(0, Completed());
        Enter(car, "Car");
        Enter(car, "Car");
        Enter(bike, "Bike");
        Enter(bike, "Bike");
        Enter(drop, "Player");
        Assert.Equal(3, Completed());
    }

    [Fact]
    public void ClearingEnemiesShowsTheMessageAndCompletesOnceAfterDelays()
    {
        // Two enemies keep every script waiting, and the one-second run checks that no panel opens
        // while any enemy remains.
        Tagged("Enemy", 2);
        Make<OnColliderEnter>();
        var s3 = Make<ScriptS3>(s => { s.t_P = 1; s.t_L = 2; });
        var s5 = Make<ScriptS5>(s => { s.t_P = 1; s.t_L = 2; });
        var enemy = Make<EnemyScript>();
        var key = Make<EnemyScriptenablecube>();
        var mission = Make<missionS2>();
        Run(1f);
        Assert.NotNull(OnColliderEnter.instance);
        Assert.False(s3.panel.activeSelf || s5.panel.activeSelf || enemy.panel.activeSelf || key.panel.activeSelf || mission.panel.activeSelf);
        Clear("Enemy");
        Run(0.04f);
        Assert.True(s3.panel.activeSelf && s5.panel.activeSelf && enemy.cube.activeSelf && key.key.activeSelf && mission.panel.activeSelf);
        Assert.Equal("All Skelton are dead, Escape From this Tomb. ", s3.mytext.text);
        Assert.StartsWith("All Guards", s5.myText.text);
        // The static instance is expected to be cleared once no enemy remains.
        Assert.Null(OnColliderEnter.instance);
        Run(1f);
        Assert.False(s3.panel.activeSelf || s5.panel.activeSelf);
        Run(1f);
        // ScriptS3 and ScriptS5 have each paid once by 2.04 s after the clear (0.04 + 1 + 1).
        Assert.Equal(2, Completed());
        Run(7.8f);
        // At 9.84 s after the clear, the enemy and key panels are still up; by 10.14 s they are
        // gone, and by 12.14 s two more completions make 4.
        Assert.True(enemy.panel.activeSelf && key.panel.activeSelf);
        Run(0.3f);
        Assert.False(enemy.panel.activeSelf || key.panel.activeSelf || mission.panel.activeSelf);
        Run(2f);
        Assert.Equal(4, Completed());
        // Five further seconds with no change show that none of these completions repeats.
        Run(5f);
        Assert.Equal(4, Completed());

        // A fresh missionS2 with enemies present takes its trigger path instead: a Car entry does
        // nothing, while a Player entry hides the mission and companion-off objects and shows the
        // companion.
        Tagged("Enemy");
        mission = Make<missionS2>();
        Enter(mission, "Car");
        Enter(mission, "Player");
        Assert.False(mission.gameObject.activeSelf || mission.compenionoff.activeSelf);
        Assert.True(mission.compenion.activeSelf);
        // The completion from that entry lands between 14.9 and 15.1 s after it.
        Run(14.9f);
        Assert.Equal(4, Completed());
        Run(0.2f);
        Assert.Equal(5, Completed());
    }

    [Fact]
    public void ClearingEnemiesSwitchesChestsMapsAndTargets()
    {
        Tagged("Enemy", 3);
        var chest = Make<ScriptL2_2>();
        var worker = Make<ScriptS1>(s => s.t_P = 1);
        var hide = Make<ScriptS2>(s => s.target.SetActive(true));
        var three = Make<ScriptS4>();
        // While enemies are present, ScriptS1 shows its find-the-worker prompt and ScriptS2 keeps
        // its target on.
        Run(0.04f);
        Assert.True(worker.panel.activeSelf && hide.target.activeSelf);
        Assert.StartsWith("Find The Worker", worker.mytext.text);
        Assert.False(three.chest.activeSelf || worker.target.activeSelf);
        // Removing one of three enemies is enough for ScriptS4 to show its chest, while ScriptL2_2
        // still waits for all enemies to go.
        Object.Destroy(GameObject.FindGameObjectsWithTag("Enemy")[0]);
        Run(1f);
        Assert.True(three.chest.activeSelf);
        Assert.False(worker.panel.activeSelf || chest.pointChest.activeSelf);
        Clear("Enemy");
        Run(0.04f);
        Assert.True(chest.pointChest.activeSelf && chest.mapimg.activeSelf && chest.panel.activeSelf && worker.target.activeSelf);
        Assert.Equal("HurryUp Mummy Find The Map ", chest.mytext.text);
        Assert.False(hide.target.activeSelf);
    }

    [Fact]
    public void TargetsShowOnceNoSTargetIsLeftAndThenTheLevelCompletes()
    {
        Tagged("STarget");
        Make<S3Missioncomplete>();
        // Four inactive targets with activetargets 2; index 3 is destroyed before the first frame,
        // only indexes 0 and 1 come on, and index 2 stays off until no STarget remains.
        var targets = Make<OnTriger_S3>(t => { t.targets = Inactive(4); t.activetargets = 2; });
        Object.Destroy(targets.targets[3]);
        Run(0.04f);
        Assert.True(targets.targets[0].activeSelf && targets.targets[1].activeSelf);
        Assert.False(targets.targets[2].activeSelf);
        Assert.Equal(0, Completed());
        Clear("STarget");
        Run(0.06f);
        Assert.True(targets.targets[2].activeSelf);
        Assert.Equal(1, Completed());
        // A Car collision leaves the target object active; only a Player collision deactivates it.
        Hit(targets, "Car");
        Assert.True(targets.gameObject.activeSelf);
        Hit(targets, "Player");
        Assert.False(targets.gameObject.activeSelf);
    }

    [Fact]
    public void GuardedPlacesWarnWhileEnemiesRemainAndOpenOnceCleared()
    {
        // The returned object is one of the two enemies, and it is destroyed later to test the
        // state with one enemy left.
        GameObject guard = Tagged("Enemy", 2);
        var gate = Make<ScriptL1_2>();
        var map = Make<ScriptL2>(s => s.t_P = 1);
        var skeleton = Make<ScriptL3>(s => { s.t_P = 1; s.t_L = 2; });
        var chest = Make<ScriptL5>(s => { s.gameObject.AddComponent<Animation>(); s.t_L = 2; });
        var first = Make<ForL5>(s => { s.gameObject.AddComponent<Animation>(); s.t_P = 1; s.t_L = 2; });
        // Car entries go first and must change nothing; Player entries made while enemies remain
        // produce the warnings checked below.
        foreach (Component c in new Component[] { map, skeleton, chest, first }) { Enter(c, "Car"); Enter(c, "Player"); }
        Hit(gate, "Car");
        Assert.Equal("", gate.mytext.text);
        Hit(gate, "Player");
        Assert.Equal("Please Kill The guards First. ", gate.mytext.text);
        Assert.Equal("Kill The Bodyguards First. ", skeleton.mytext.text);
        Assert.Equal("First Kill The Security Persons. ", first.myText.text);
        Assert.False(map.chest.activeSelf || chest.particls.activeSelf);
        Run(1.1f);
        Assert.False(skeleton.panel.activeSelf || first.panel.activeSelf);
        Object.Destroy(guard);
        Run(0.02f);
        // The text is reset so that any new write by the gate would be visible.
        gate.mytext.text = "";
        Hit(gate, "Player");
        // With one of the two enemies gone, the gate no longer writes its warning.
        Assert.Equal("", gate.mytext.text);
        Clear("Enemy");
        Run(0.02f);
        foreach (Component c in new Component[] { map, skeleton, chest, first }) Enter(c, "Player");
        Assert.True(map.chest.activeSelf && map.mapimg.activeSelf && skeleton.skelton.activeSelf && chest.particls.activeSelf && first.pic.activeSelf);
        Assert.False(map.gameObject.activeSelf || skeleton.gameObject.activeSelf);
        Assert.Equal("open", chest.GetComponent<Animation>().playing);
        Assert.Equal("open", first.GetComponent<Animation>().playing);
        Run(1.1f);
        Assert.False(map.panel.activeSelf);
        // The map panel is closed by 1.1 s after the entries, with nothing paid yet; by 2.1 s
        // three completions have landed.
        Assert.Equal(0, Completed());
        Run(1f);
        Assert.Equal(3, Completed());
    }

    [Fact]
    public void ArrivalsPlayTheirTimedScenes()
    {
        var king = Make<ScriptL4>();
        var chest = Make<ScriptS4_2>(s => { s.gameObject.AddComponent<Animation>(); s.t_P = 1; });
        var fool = Make<ScriptS4_5>(s => { s.t_P = 1; s.t_L = 14; });
        var farmer = Make<scriptS1_2>(s => { s.gameObject.AddComponent<MeshRenderer>(); s.t_P = 1; s.t_L = 14; });
        var companion = Make<missions1>();
        var key = Make<missionL5>(s => s.key.SetActive(true));
        var suitcase = Make<OntriggetL4>(s => s.target1.SetActive(true));
        var guard = Make<OnColliderEnter>(s => s.t_P = 1);
        // The farmer's message is written within the first frames, before any entry.
        Run(0.02f);
        Assert.Equal("Now The Area Is Clear FInd Chest", farmer.mytext.text);
        Component[] all = { king, chest, fool, farmer, companion, key, suitcase };
        // Car entries and collisions must leave every scene object untouched; only the Player
        // versions below start the scenes.
        foreach (Component c in all) Enter(c, "Car");
        Hit(guard, "Car");
        Assert.False(king.King.activeSelf || chest.particls.activeSelf || guard.panel.activeSelf || companion.compenion.activeSelf);
        foreach (Component c in all) Enter(c, "Player");
        Hit(guard, "Player");
        Assert.True(king.King.activeSelf && chest.TomMembers.activeSelf && chest.particls.activeSelf && farmer.farmer.activeSelf && companion.compenion.activeSelf);
        Assert.True(game.fadeImg.activeSelf && suitcase.suitcase.activeSelf && guard.panel.activeSelf);
        Assert.False(farmer.GetComponent<MeshRenderer>().enabled || key.key.activeSelf || companion.gameObject.activeSelf || suitcase.target1.activeSelf);
        Assert.Equal("Dont Try To CamOut First Kill The Security Guard", guard.myText.text);
        Assert.Equal("open", chest.GetComponent<Animation>().playing);
        // From the Player entries, the guard and chest panels close by 1.1 s, and the chest object
        // goes by 3.1 s. The king picture and second suitcase target appear by 10.1 s. Completions
        // reach 1 at 12.1 s, 3 at 14.1 s and 5 at 15.1 s.
        Run(1.1f);
        Assert.False(guard.panel.activeSelf || chest.panel.activeSelf);
        Run(2f);
        Assert.False(chest.gameObject.activeSelf);
        Run(7f);
        Assert.True(king.pic1.activeSelf && suitcase.target2.activeSelf);
        Assert.False(suitcase.suitcase.activeSelf);
        Run(2f);
        Assert.Equal(1, Completed());
        Run(2f);
        Assert.Equal(3, Completed());
        Assert.False(king.panel.activeSelf);
        Run(1f);
        Assert.Equal(5, Completed());
        Assert.True(fool.particl1.activeSelf);
        Assert.False(fool.skeltonM.activeSelf);
    }

    [Fact]
    public void PickupsDoorsAndTheCone()
    {
        var bike = Make<OnTrigerEnters3>();
        var car = Make<OnTrigerEnters4>();
        Enter(bike, "Car");
        Enter(car, "Bike");
        Run(0.02f);
        // Unity's bool conversion on a component is false once it is destroyed, so this checks
        // that wrong-tag entries leave both pickups alive.
        Assert.True(bike && car);
        Enter(bike, "Bike");
        Enter(car, "Car");
        Assert.True(bike.t.activeSelf && car.t.activeSelf);
        Run(0.02f);
        // After a correct entry, each pickup shows its t object and is destroyed by the next
        // frame.
        Assert.False(bike || car);

        var door = Make<DoorOpen>();
        Run(0.02f);
        Enter(door, "Car");
        door.gameObject.SendMessage("OnTriggerExit", Body("Car"));
        Assert.Equal(0, door.clip.plays);
        Enter(door, "Player");
        Assert.True(door.anim.GetBool("open") && !door.anim.GetBool("close"));
        door.gameObject.SendMessage("OnTriggerExit", Body("Player"));
        Assert.True(door.anim.GetBool("close") && !door.anim.GetBool("open"));
        // Car enter and exit play nothing; the Player entry and exit each play the clip once,
        // giving 2, and the open and close flags swap each time.
        Assert.Equal(2, door.clip.plays);

        var cone = Make<cONE>(c => { c.material = new[] { new Material(), new Material() }; c.gameObject.AddComponent<MeshRenderer>(); });
        Run(0.02f);
        Assert.Same(cone.material[0], cone.GetComponent<Renderer>().sharedMaterial);
        Enter(cone, "Car");
        Enter(cone, "Player");
        Enter(cone, "Player");
        Assert.Same(cone.material[1], cone.GetComponent<Renderer>().sharedMaterial);
        // Two Player entries still swap the material and play the emergency sound only once.
        Assert.Equal(1, cone.emergency.plays);
        Run(2.9f);
        // The fail screen appears between 2.9 and 3.1 s after the Player entry.
        Assert.False(game.levelFailScreen.activeSelf);
        Run(0.2f);
        Assert.True(game.levelFailScreen.activeSelf);
    }

    static GameObject Crate()
    {
        // The woodencrate tag lets tests count spawned copies by tag, and the Rigidbody gives them
        // a velocity the tests can read.
        GameObject crate = Engine.Prefab("Crate");
        crate.tag = "woodencrate";
        crate.AddComponent<Rigidbody>();
        return crate;
    }

    [Fact]
    public void SpawnerDropsCratesUntilEnoughAreDestroyed()
    {
        var spawner = Make<Spawner>(s =>
        {
            s.cubes = new[] { Crate(), Crate() };
            s.spawnvalues = new Vector3(2, 0, 2);
            s.spawnleastwait = s.spawnmostwait = 0.5f;
            s.startwait = 1;
            s.numbers = 2;
            s.transform.position = new Vector3(10, 0, 0);
        });
        Assert.Same(spawner, Spawner.instance);
        // The first crate drops at startwait 1, with a fixed 0.5 s wait after it, so drops at 1.0,
        // 1.5 and 2.0 s give 3 crates by 2.1 s and none at 0.9 s.
        Run(0.9f);
        Assert.Empty(GameObject.FindGameObjectsWithTag("woodencrate"));
        Run(1.2f);
        GameObject[] crates = GameObject.FindGameObjectsWithTag("woodencrate");
        Assert.Equal(3, crates.Length);
        // The x position stays within the spawner's x of 10 plus or minus spawnvalues.x of 2.
        Assert.InRange(crates[0].transform.position.x, 8f, 12f);
        Assert.Equal(1f, crates[0].transform.position.y);
        spawner.CrateDestroyed();
        spawner.CrateDestroyed();
        spawner.CrateDestroyed();
        Run(1f);
        // Three destroyed crates against numbers 2 give the score text, and the crate count stays
        // at 3, so spawning has stopped.
        Assert.Equal("Score: 3 / 2", spawner.counterCratetext.text);
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("woodencrate").Length);
        Run(3.9f);
        // The completion lands between 4.9 and 5.1 s after the crates were destroyed, and the
        // six-second run shows it is paid only once.
        Assert.Equal(0, Completed());
        Run(0.2f);
        Assert.Equal(1, Completed());
        Run(6f);
        Assert.Equal(1, Completed());
    }

    [Fact]
    public void MissedCratesFailTheLevelAndSurvivalCratesComeAndGo()
    {
        var miss = Make<CrateDestroy>(c => c.maxcrate = 2);
        var sink = Make<SurvivalMoodDestroyobjects>();
        var wooden = Make<WoodenCrates>();
        GameObject[] crates = { Object.Instantiate(Crate()) as GameObject, Object.Instantiate(Crate()) as GameObject, Object.Instantiate(Crate()) as GameObject };
        Enter(miss, "Car");
        foreach (GameObject c in crates) miss.gameObject.SendMessage("OnTriggerEnter", c.AddComponent<Collider>());
        // Three missed crates against maxcrate 2 produce this text, and the fail screen appears
        // between 1.9 and 2.1 s later.
        Assert.Equal("You Missed 3 / 2", miss.counterCratetext.text);
        Run(1.9f);
        Assert.False(game.levelFailScreen.activeSelf);
        Run(0.2f);
        Assert.True(game.levelFailScreen.activeSelf);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("woodencrate").Length);
        // Feeding the remaining crates to the survival sink leads to one completion between 4.9
        // and 5.1 s later, and it is not repeated.
        foreach (GameObject c in GameObject.FindGameObjectsWithTag("woodencrate")) sink.gameObject.SendMessage("OnTriggerEnter", c.GetComponent<Collider>());
        Run(4.9f);
        Assert.Equal(0, Completed());
        Run(0.2f);
        Assert.Equal(1, Completed());
        Run(1f);
        Assert.Equal(1, Completed());

        // Fresh resets state, so the survival spawner and pusher below start from an empty scene.
        Fresh();
        Make<SurvivalMood>(s => { s.ins = new[] { Crate(), Crate(), Crate() }; s.time = 2; });
        Make<position>(p => { p.crate1 = Crate(); p.speed = 100; p.transform.eulerAngles = new Vector3(0, 90, 0); });
        Run(1.1f);
        Assert.Single(GameObject.FindGameObjectsWithTag("woodencrate"));
        Run(1f);
        Rigidbody pushed = GameObject.FindGameObjectsWithTag("woodencrate")[1].GetComponent<Rigidbody>();
        Assert.Equal(2f, pushed.velocity.x, 3);
        Run(2f);
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("woodencrate").Length);
        Assert.True(pushed.transform.position.x > 3.9f);
    }

    [Fact]
    public void RotateCubemoveAndCameras()
    {
        var spin = Make<Rotate>(r => { r.rotationSpeed = new Vector3(0, 90, 0); r.transform.eulerAngles = new Vector3(0, 0, 30); });
        var cube = Make<cubemove>(c => c.transform.eulerAngles = new Vector3(0, 90, 0));
        var look = Make<CutSceneCamLook>(l => l.target.position = new Vector3(10, 0, 0));
        var follow = Make<SmoothFollow>(f => { f.transform.position = new Vector3(1, 2, 3); f.target = null; });
        Run(0.5f);
        // A yaw rate of 90 degrees per second gives 45 degrees after 0.5 s, while the initial z
        // tilt of 30 degrees is kept.
        Assert.Equal(45f, spin.transform.eulerAngles.y, 1);
        Assert.Equal(30f, spin.transform.eulerAngles.z, 1);
        Assert.Equal(-0.5f, cube.transform.position.z, 2);
        Assert.Equal(1f, look.transform.forward.x, 3);
        look.target.position = new Vector3(0, 0, -10);
        Run(0.02f);
        Assert.Equal(-1f, look.transform.forward.z, 3);
        // With a null target, SmoothFollow leaves the position at (1,2,3); once given a target, it
        // starts moving after one frame.
        Assert.Equal(new Vector3(1, 2, 3), follow.transform.position);
        follow.target = look.target;
        Run(0.02f);
        Assert.InRange(follow.transform.position.y, 2.1f, 2.3f);
        Run(5f);
        // Five seconds later it has settled at (0,5,-20), an offset of (0,5,-10) from the target
        // at (0,0,-10).
        Assert.Equal(new Vector3(0, 5, -20).ToString(), follow.transform.position.ToString());
    }

    [Fact]
    public void BallThrottleSteersBrakesAndImpulses()
    {
        var cam = new GameObject("cam") { tag = "MainCamera" };
        cam.AddComponent<Camera>();
        var ball = Make<BallController>(b => b.gameObject.AddComponent<Rigidbody>());
        Rigidbody rb = ball.GetComponent<Rigidbody>();
        Input.SetAxis("Ball Race", 1);
        Run(1f);
        // Full Ball Race for 1 s gives a z speed of 10. Vertical and Ball X at -1 then add an x
        // speed of -10, with z unchanged.
        Assert.Equal(10f, rb.velocity.z, 1);
        Input.SetAxis("Ball Race", 0);
        Input.SetAxis("Vertical", -1);
        Input.SetAxis("Ball X", -1);
        Run(1f);
        Assert.Equal(10f, rb.velocity.z, 1);
        Assert.Equal(-10f, rb.velocity.x, 1);
        Input.SetAxis("Vertical", 0);
        Input.SetAxis("Ball X", 0);
        Input.SetAxis("Ball Brake", 1);
        Run(0.2f);
        // A 0.2 s brake brings the z speed into the range 1 to 9.
        Assert.InRange(rb.velocity.z, 1f, 9f);
        Input.SetAxis("Ball Brake", 0);
        rb.velocity = Vector3.zero;
        Input.SetAxis("Ball Impulse", 1);
        Run(0.02f);
        // The impulse adds 50 at once; a second 50 arrives between 2.92 and 3.12 s later.
        Assert.Equal(50f, rb.velocity.z, 3);
        Run(2.9f);
        Assert.Equal(50f, rb.velocity.z, 3);
        Run(0.2f);
        Assert.Equal(100f, rb.velocity.z, 3);
    }

    [Fact]
    public void FpsScreenshotsAndHiding()
    {
        var fps = Make<FPSDisplay>();
        Time.timeScale = 0f;
        string log = Logged(() => Run(2f));
        // Even with timeScale at 0, the readout reports a 20 ms frame, and it is also written to
        // the log with a [gui] prefix.
        Assert.Equal("20.0 ms (50 fps)", fps.fpsText.text);
        Assert.Contains("[gui] 20.0 ms (50 fps)", log);

        Make<ScreenShot>();
        Run(0.02f);
        // ScreenShot restores timeScale to 1, which FPSDisplay's test had left at 0.
        Assert.Equal(1f, Time.timeScale);
        Input.PressKey(KeyCode.Return);
        Run(0.02f);
        Input.PressKey(KeyCode.Return);
        Run(0.02f);
        Assert.True(File.Exists("Screen0.png") && File.Exists("Screen1.png"));
        // Each Return press writes ScreenN.png from the Screen counter and then advances it; the
        // files are deleted so they do not carry over into other runs.
        Assert.Equal(2, PlayerPrefs.GetInt("Screen"));
        File.Delete("Screen0.png");
        File.Delete("Screen1.png");

        var item = Make<HideItem>();
        item.Hide();
        Assert.False(item.gameObject.activeSelf);
    }
}
