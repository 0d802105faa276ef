/*
 * Checks level start-up, the level timer and pause, the Escape key and the result dialogs, each by
 * building a scene by hand and advancing the engine clock. Rig gives every intro a camera cube
 * whose chartercam starts disabled, so a test can see when an intro hands the camera over.
 * BuildLvlStart checks the state right after start before returning, and BuildIntro wires
 * levlstart or lvlStartlvl2 by field name through reflection. The later tests act on the timer,
 * pauseButton and dialogs that come with the loaded level.
 */
using UnityEngine;
using Xunit;

/// <summary>Level starts, the level timer and pause, and the result dialogs.</summary>
public class LevelFlowTests : Scene
{
    /// <summary>
    /// Adds an Animation where none exists, so IsPlaying can be asked of any intro object.
    /// </summary>
    private static Animation Anim(GameObject go) { return go.GetComponent<Animation>() ?? go.AddComponent<Animation>(); }

    /// <summary>The camera rig that receives the camera messages, with the main camera as its child.</summary>
    private static chartercam Rig(GameObject camera)
    {
        var rig = Obj("cameraCube");
        rig.AddComponent<rotationCam>();
        var cc = rig.AddComponent<chartercam>();
        // The chartercam starts disabled; the tests read rig.enabled to see when an intro hands
        // the camera back.
        cc.enabled = false;
        cc.heroView = Obj("heroView", 0, 5, -5).transform;
        camera.transform.SetParent(rig.transform);
        return cc;
    }

    [Fact]
    public void LevelStartShowsTheIntroThreeSecondsThenStartsTheTimer()
    {
        Load(3);
        LevelCamera();
        // The timer and the pause collider start off. LevelStart turns both on near 3 s and hides
        // MD at the same time.
        timer.enabled = false;
        pauseButton.tag = "pause";
        pauseButton.GetComponent<BoxCollider>().enabled = false;
        var start = Obj("start").AddComponent<LevelStart>();
        start.MD = Hidden("MD");
        start.cam = Camera.main;
        Engine.Run(2.9f);
        Assert.True(start.MD.activeSelf);
        Assert.False(timer.enabled);
        Engine.Run(0.2f);
        Assert.False(start.MD.activeSelf);
        Assert.True(pauseButton.GetComponent<BoxCollider>().enabled);
        Assert.True(timer.enabled);
        Engine.Run(1.5f);
        // After 1.5 s of running the timer shows 198 of 200.
        Assert.Equal("198/200", timer.timeTM.text);
    }

    private lvlStart BuildLvlStart(int level, out chartercam rig)
    {
        Load(level);
        var camera = MainCamera();
        rig = Rig(camera);
        var start = Obj("lvlStart").AddComponent<lvlStart>();
        start.paused = Box("pause", 3, 2, 10);
        // The pause collider starts off, and the check below expects it back on after a single
        // step.
        start.paused.GetComponent<BoxCollider>().enabled = false;
        start.mainCamera2 = camera;
        start.enemy1 = Obj("enemy1");
        start.enemy1.AddComponent<Animation>();
        start.gunParticlesPos = Obj("gun", 1, 1, 1);
        // The particles start at y = -100 and are tagged particles. The scene 3 test counts six
        // objects with that tag, made from it, after 2.1 s.
        start.gunparticles = Obj("particles", 0, -100, 0);
        start.gunparticles.tag = "particles";
        Fill(start, name => name == "hero" || name == "buttons" || name == "joyssticks" || name == "enemy2" || name == "enemy3");
        // Fifteen fake children with their walkers off; the openings turn chosen ones on and off
        // by index.
        for (int i = 0; i < 15; i++)
        {
            var fake = Obj("fake" + i, parent: start.enemyFake.transform);
            fake.AddComponent<Animation>();
            fake.AddComponent<CharterScript>().enabled = false;
        }
        Engine.Step();
        Assert.False(start.MD.activeSelf);
        Assert.True(start.hero.activeSelf && start.buttons.activeSelf && start.joyssticks.activeSelf);
        Assert.True(start.paused.GetComponent<BoxCollider>().enabled);
        return start;
    }

    private static CharterScript Walker(lvlStart start, int child) { return start.enemyFake.transform.GetChild(child).GetComponent<CharterScript>(); }

    [Fact]
    public void Scene3PlaysTheScriptedOpeningThenHandsOverTheHero()
    {
        var start = BuildLvlStart(3, out var rig);
        Engine.Run(2.1f);
        Assert.True(Anim(start.enemy1).IsPlaying("dieforward"));
        Assert.True(Anim(start.enemyFake.transform.GetChild(5).gameObject).IsPlaying("S_Say_No"));
        // Six objects carry the particles tag at 2.1 s. Walkers 13 and 14 run at 3.9 s, 13 stops
        // at 5.4 s and 14 at 6.1 s. At 7.1 s the fakes hide and the camera is handed over.
        Assert.Equal(6, GameObject.FindGameObjectsWithTag("particles").Length);
        Engine.Run(1.8f);
        Assert.True(Walker(start, 13).enabled && Walker(start, 14).enabled);
        Engine.Run(1.5f);
        Assert.False(Walker(start, 13).enabled);
        Assert.True(Walker(start, 14).enabled);
        Engine.Run(0.7f);
        Assert.False(Walker(start, 14).enabled);
        Assert.False(rig.enabled);
        Engine.Run(1f);
        Assert.False(start.enemyFake.activeSelf);
        Assert.True(rig.enabled);
        Assert.Empty(Errors);
    }

    [Fact]
    public void Scene4SendsHeroStartAtOnceAndScene8BringsItsEnemiesIn()
    {
        BuildLvlStart(4, out var rig);
        // Scene 4 hands the camera over right away, while scene 8 holds it through its opening.
        Assert.True(rig.enabled);
        var start = BuildLvlStart(8, out rig);
        Assert.False(rig.enabled);
        Engine.Run(4.05f);
        // In scene 8 children 4 and 13 hide by 4.05 s. At 14 s the fakes are gone and enemies 1 to
        // 3 are shown.
        Assert.False(start.enemyFake.transform.GetChild(4).gameObject.activeSelf);
        Assert.False(start.enemyFake.transform.GetChild(13).gameObject.activeSelf);
        Assert.True(start.enemyFake.activeSelf);
        Engine.Run(10f);
        Assert.False(start.enemyFake.activeSelf);
        Assert.True(start.enemy1.activeSelf && start.enemy2.activeSelf && start.enemy3.activeSelf);
        Assert.True(rig.enabled);
    }

    private T BuildIntro<T>(int level, out chartercam rig, out GameObject hero) where T : MonoBehaviour, new()
    {
        Load(level);
        var camera = MainCamera();
        rig = Rig(camera);
        var intro = Obj("intro").AddComponent<T>();
        hero = Hidden("hero");
        hero.AddComponent<RadarSystem>().enabled = false;
        Fill(intro, name => name.StartsWith("Enemy") || name.EndsWith("btn") || name == "joystick");
        typeof(T).GetField("hero").SetValue(intro, hero);
        typeof(T).GetField("cameraCube").SetValue(intro, rig.gameObject);
        typeof(T).GetField("mainCamera2").SetValue(intro, camera);
        var cube2 = (GameObject)typeof(T).GetField("cameracube2").GetValue(intro);
        // cameracube2 goes to (0, 10, 0) and heroCube3 to (0, 10, 20); the intro tests check the
        // rig moving past z = 4 or 5 toward them.
        cube2.transform.position = new Vector3(0, 10, 0);
        ((GameObject)typeof(T).GetField("heroCube3").GetValue(intro)).transform.position = new Vector3(0, 10, 20);
        return intro;
    }

    [Fact]
    public void LevlstartPlaysTheThirtySecondIntro()
    {
        var intro = BuildIntro<levlstart>(3, out var rig, out var hero);
        // The gangster's animation is turned off so the test can see the intro switch it back on
        // at 2 s.
        Anim(intro.Gangster1).enabled = false;
        Engine.Run(2.05f);
        Assert.True(Anim(intro.Gangster1).enabled && Anim(intro.Gangster1).IsPlaying("attack2"));
        Assert.True(rig.GetComponent<rotationCam>().enabled);
        Engine.Run(3f);
        Assert.False(rig.GetComponent<rotationCam>().enabled);
        Assert.True(rig.enabled);
        Engine.Run(10f);
        Assert.True(hero.activeSelf);
        Engine.Run(0.5f);
        Assert.True(rig.transform.position.z > 4f);
        Engine.Run(10f);
        Assert.True(rig.GetComponent<rotationCam>().enabled);
        Assert.False(intro.joystick.activeSelf);
        Engine.Run(5f);
        Assert.True(intro.joystick.activeSelf && intro.punchbtn.activeSelf && intro.kickbtn.activeSelf);
        Assert.True(hero.GetComponent<RadarSystem>().enabled);
        Assert.True(intro.Enemy1.activeSelf);
        Assert.False(intro.Gangster1.activeSelf || intro.InnocentMurga.activeSelf || intro.fake5.activeSelf);
        Assert.Empty(Errors);
    }

    [Fact]
    public void Lvl2IntroGivesTheControlsAfterItsTimeAndEnemy1ExceptInScene7()
    {
        foreach (int level in new[] { 4, 7 })
        {
            var intro = BuildIntro<lvlStartlvl2>(level, out var rig, out var hero);
            // Shortening time to 2 s brings the controls at about 2 s instead of the default.
            intro.time = 2f;
            Engine.Run(1f);
            Assert.True(hero.activeSelf);
            Assert.False(rig.GetComponent<rotationCam>().enabled);
            Assert.True(rig.transform.position.z > 5f);
            Assert.False(intro.joystick.activeSelf);
            Engine.Run(1.1f);
            Assert.True(intro.joystick.activeSelf && hero.GetComponent<RadarSystem>().enabled && rig.enabled);
            // Enemy1 is shown when the controls arrive in every scene except 7.
            Assert.Equal(level != 7, intro.Enemy1.activeSelf);
        }
    }

    [Fact]
    public void TheTimerCountsDownWhileNotPausedAndFailsOnce()
    {
        Load(3);
        LevelCamera();
        Engine.Run(1.5f);
        Assert.Equal("198/200", timer.timeTM.text);
        Click(pauseButton);
        // Pausing freezes time and asks for an interstitial; 5 s spent paused leaves the display
        // at 198.
        Assert.True(dialogs.paused.activeSelf && TimeController.isGamePaused);
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("Chartboost.showInterstitial", Ads.calls);
        Engine.Run(5f);
        Assert.Equal("198/200", timer.timeTM.text);
        dialogs.Btn_Resume();
        Assert.False(dialogs.paused.activeSelf);
        Engine.Run(1f);
        Assert.Equal("197/200", timer.timeTM.text);
        // A near-zero limit runs the timer out within a second. The fail dialog opens, the display
        // reads 0/200, and exactly one ShowInterstitial is recorded.
        timer.timeToCompleteLevel = 0.05f;
        Engine.Run(1f);
        Assert.True(dialogs.failed.activeSelf && TimeController.isTimeOver);
        Assert.Equal(0f, Time.timeScale);
        Assert.Single(Ads.calls.FindAll(c => c == "ShowInterstitial"));
        Assert.Equal("0/200", timer.timeTM.text);
    }

    [Fact]
    public void EscapeOnAndroidLeavesTheLevel()
    {
        Load(3);
        LevelCamera();
        Key(KeyCode.Escape);
        // Escape does nothing off Android; on Android it loads scene 2.
        Assert.Equal(3, Application.loadedLevel);
        Application.platform = RuntimePlatform.Android;
        Key(KeyCode.Escape);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void SuccessRaisesLevelOpenOnlyUpwardAndHidesTheControls()
    {
        PlayerPrefs.SetInt("myCash", 250);
        Load(6);
        LevelCamera();
        Engine.Step();
        Assert.Equal("250", dialogs.tmcash.text);
        dialogs.Dia_Success();
        Assert.True(dialogs.success.activeSelf && dialogs.allBG.activeSelf && TimeController.isGamePaused);
        Assert.False(dialogs.hero.GetComponent<RadarSystem>().enabled || dialogs.kickbtn.activeSelf || pauseButton.activeSelf);
        Assert.Contains("ShowInterstitial", Ads.calls);
        // Success in scene 6 stores LevelOpen 5. A later success in the lower scene 4 leaves it at
        // 5, so the value never drops.
        Assert.Equal(5, PlayerPrefs.GetInt("LevelOpen"));
        Load(4);
        LevelCamera();
        Engine.Step();
        dialogs.Dia_Success();
        Assert.Equal(5, PlayerPrefs.GetInt("LevelOpen"));
    }

    [Fact]
    public void EachDialogOpensItsPanelAndTheButtonsLoad()
    {
        Load(5);
        LevelCamera();
        Engine.Step();
        dialogs.Dia_Failed();
        dialogs.Dia_GameOver();
        dialogs.Dia_TimesUp();
        Assert.True(dialogs.failed.activeSelf && dialogs.gameover.activeSelf && dialogs.timesup.activeSelf);
        dialogs.Dia_Paused(true);
        Assert.True(dialogs.paused.activeSelf && !dialogs.punchbtn.activeSelf);
        dialogs.Dia_Paused(false);
        Assert.True(!dialogs.paused.activeSelf && dialogs.punchbtn.activeSelf && dialogs.hero.GetComponent<RadarSystem>().enabled);
        // Restart shows loading and hides the joystick controls before the reload. Next then goes
        // from 5 to 6, and Main goes to 0.
        dialogs.Btn_Restart();
        Assert.True(dialogs.loading.activeSelf && !dialogs.joystickcontrols.activeSelf);
        Engine.Step();
        Assert.Equal(5, Application.loadedLevel);
        LevelCamera();
        dialogs.Btn_Next();
        Engine.Step();
        Assert.Equal(6, Application.loadedLevel);
        LevelCamera();
        dialogs.Btn_Main();
        Engine.Step();
        Assert.Equal(0, Application.loadedLevel);
    }
}
