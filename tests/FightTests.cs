/*
 * Builds three kinds of fight scene by hand and drives them with Engine.Step and Engine.Run,
 * asserting on animations, greyed or hidden parts, static counters and the result dialogs. The
 * hero punch-and-kick fight, the fire-button fight and the beat-punch fight each have a builder
 * that fills a pair of instance fields (fighter, enemies and rig; fight and fighterHero; detector
 * and punchHero). The tests after each builder read those fields, so every test calls its builder
 * first. Enemy makes every enemy with three child parts. Greyed tells whether a part's material is
 * the shared Grey instance, which is how the hero and fire tests see each landed hit.
 */
using UnityEngine;
using Xunit;

/// <summary>The hero's punch-and-kick fight, its lives, the fire-button fights and the beat-punch levels.</summary>
public class FightTests : Scene
{
    /// <summary>
    /// The one material given to each fight component as theNewMaterial; Greyed compares part
    /// materials with this instance, so a hit counts as marked only when this exact material is
    /// assigned.
    /// </summary>
    private static readonly Material Grey = new Material("grey");
    private heroattack fighter;
    private GameObject[] enemies;
    private chartercam rig;

    private static Animation Anim(GameObject go) { return go.GetComponent<Animation>(); }

    /// <summary>An enemy: animation, colliders, walker, and parts 0..2 with renderers.</summary>
    private static GameObject Enemy(string name, float x, float z, string tag = "Enemy")
    {
        // Box supplies the BoxCollider that the punch and fire tests expect to be switched off
        // when the enemy dies.
        var enemy = Box(name, x, 0, z, tag);
        enemy.AddComponent<Animation>();
        enemy.AddComponent<CharacterController>().radius = 0.1f;
        enemy.AddComponent<CharterScript>();
        // The parts become children 0, 1 and 2 in creation order, and the tests index them in that
        // order, one part per landed hit.
        for (int i = 0; i < 3; i++) WithRenderer(Obj(name + " part" + i, x, 0, z, enemy.transform));
        return enemy;
    }

    /// <summary>
    /// Reads the material of the given child part, so a part that was never hit returns false.
    /// </summary>
    private static bool Greyed(GameObject enemy, int part) { return Mat(enemy.transform.GetChild(part).gameObject) == Grey; }

    private void BuildHeroFight(int level, float enemy1x = 0, float enemy1z = 0.8f)
    {
        // By default Enemy1 stands 0.8 straight ahead, close enough to be hit. Enemies 2 to 10 are
        // placed at x = 120 to 200 (100 + 10 × i), so only Enemy1 takes part unless a test moves
        // another one in.
        Load(level);
        var cam = LevelCamera();
        // The camera is parented under this rig, so when the rig moves to endView at the kill goal
        // it carries the camera with it.
        rig = Obj("rig").AddComponent<chartercam>();
        rig.fightView = Obj("fightView").transform;
        rig.endView = Obj("endView").transform;
        cam.transform.SetParent(rig.transform);
        var hero = Obj("hero");
        hero.AddComponent<Animation>();
        hero.AddComponent<AudioSource>();
        fighter = hero.AddComponent<heroattack>();
        // cam4 and joystick2 are the two fields this filter names; the tests later watch them
        // switch on, cam4 at the kill goal and joystick2 on sitpos.
        Fill(fighter, name => name == "cam4" || name == "joystick2");
        fighter.MainCamera = fighter.MainCamer1 = cam;
        fighter.raycube = hero;
        fighter.target = Obj("target").AddComponent<TextMesh>();
        fighter.theNewMaterial = Grey;
        // The array has 11 slots so that index i matches the field name EnemyN; slot 0 stays null.
        enemies = new GameObject[11];
        for (int i = 1; i <= 10; i++)
        {
            enemies[i] = Enemy("Enemy" + i, i == 1 ? enemy1x : 100 + 10 * i, i == 1 ? enemy1z : 0);
            // Enemy1 gets attacking, and each other enemy gets the type named attacking plus its
            // number, found by name in attacking's assembly and cast to attacking. Each of
            // attacking2 to attacking10 must therefore exist there and derive from attacking.
            var attack = (attacking)enemies[i].AddComponent(typeof(attacking).Assembly.GetType(i == 1 ? "attacking" : "attacking" + i));
            attack.hero = hero;
            // The attack scripts start off, so no enemy strikes during setup; the lives test
            // expects herohealth to turn them on.
            attack.enabled = false;
            // Fills heroattack's public fields Enemy1 to Enemy10 by reflection, so each of those
            // names must exist.
            typeof(heroattack).GetField("Enemy" + i).SetValue(fighter, enemies[i]);
        }
        // One step lets every component run its first update before the test acts.
        Engine.Step();
    }

    [Fact]
    public void ThreePunchesGreyKillAndCountAnEnemyAhead()
    {
        BuildHeroFight(6);
        fighter.punchButton();
        // A punch hides the punch and kick buttons at once. After 0.4 s punchbtn2 and kick are
        // back, and the later punches go through that state.
        Assert.False(fighter.punchBtn.activeSelf || fighter.kickbtn.activeSelf);
        Engine.Run(0.1f);
        Assert.True(Anim(fighter.gameObject).IsPlaying("attack2"));
        Assert.True(Anim(enemies[1]).IsPlaying("hit"));
        Engine.Run(0.3f);
        // After the first punch the kill count for Enemy1 is 1 and only part 0 is grey; each punch
        // greys the next part.
        Assert.Equal(1, heroattack.eneCounter1);
        Assert.True(Greyed(enemies[1], 0) && !Greyed(enemies[1], 1));
        Assert.True(fighter.punchbtn2.activeSelf && fighter.kickbtn.activeSelf);
        fighter.punchButton();
        Engine.Run(1f);
        Assert.True(Anim(fighter.gameObject).IsPlaying("attack3"));
        Assert.True(Greyed(enemies[1], 1) && !Greyed(enemies[1], 2));
        fighter.punchButton();
        Engine.Run(1f);
        Assert.True(Greyed(enemies[1], 2));
        // The third punch turns off the collider, walker and controller together, so the dead
        // enemy can neither be hit nor move.
        Assert.False(enemies[1].GetComponent<BoxCollider>().enabled || enemies[1].GetComponent<CharterScript>().enabled || enemies[1].GetComponent<CharacterController>().enabled);
        Assert.True(Anim(enemies[1]).IsPlaying("death") && heroattack.enemykilled1);
        // target shows the kill count as text, here one.
        Assert.Equal("1", fighter.target.text);
        Engine.Run(5f);
        // About five seconds after death the object is destroyed, so Unity's null comparison is
        // true.
        Assert.True(enemies[1] == null);
        Assert.Empty(Errors);
    }

    [Fact]
    public void KicksCycleTheirMovesAndHitEnemiesRightAndLeft()
    {
        // Enemy1 stands 0.8 to the right instead of ahead, so the kicks must reach the side.
        BuildHeroFight(6, enemy1x: 0.8f, enemy1z: 0);
        // Six kicks step through attack9 to attack13 and then wrap to attack9 again, showing a
        // cycle of five moves.
        foreach (var move in new[] { "attack9", "attack10", "attack11", "attack12", "attack13", "attack9" })
        {
            fighter.kickButton();
            Engine.Run(0.1f);
            Assert.True(Anim(fighter.gameObject).IsPlaying(move));
            Engine.Run(1f);
        }
        Assert.True(heroattack.enemykilled1);
        // Uses the hero's own right vector, so Enemy2 lands 0.8 on its left whatever way it faces.
        enemies[2].transform.position = fighter.transform.position - fighter.transform.right * 0.8f;
        Engine.Step();
        fighter.kickButton();
        Engine.Run(0.5f);
        Assert.Equal(1, heroattack.eneCounter2);
        // sitpos and standpos are mirror images: each swaps the joystick pair and the sit and
        // stand buttons.
        fighter.sitpos();
        Assert.True(fighter.joystick2.activeSelf && fighter.standbtn.activeSelf && !fighter.Joystick.activeSelf && !fighter.sitbtn.activeSelf);
        fighter.standpos();
        Assert.True(!fighter.joystick2.activeSelf && !fighter.standbtn.activeSelf && fighter.Joystick.activeSelf && fighter.sitbtn.activeSelf);
    }

    [Fact]
    public void TheKillGoalOfTheSceneEndsTheLevel()
    {
        // Enemy1 is 50 away, so the punch lands on nobody and only the preset EnemyCount decides
        // the goal.
        BuildHeroFight(5, enemy1z: 50);
        // With EnemyCount at 4 the scene 5 goal is not reached and the buttons come back; setting
        // it to 5 reaches it within a second.
        heroattack.EnemyCount = 4;
        fighter.punchButton();
        Engine.Run(1f);
        Assert.False(fighter.cam4.activeSelf);
        Assert.True(fighter.punchbtn2.activeSelf);
        heroattack.EnemyCount = 5;
        Engine.Run(1f);
        Assert.True(fighter.cam4.activeSelf);
        // At the goal every fight control is hidden at once, so the player cannot act during the
        // ending.
        Assert.False(fighter.Joystick.activeSelf || fighter.punchBtn.activeSelf || fighter.punchbtn2.activeSelf || fighter.kickbtn.activeSelf);
        // endView is raised to y = 30 so that the rig's arrival there can be measured.
        rig.endView.position = new Vector3(0, 30, 0);
        // About 5.5 s after the goal the rig sits on endView. The success dialog follows roughly
        // 0.6 s later and sets timeScale to 0.
        Engine.Run(5.5f);
        Assert.Equal(rig.endView.position, rig.transform.position);
        Assert.False(dialogs.success.activeSelf);
        Engine.Run(0.6f);
        Assert.True(dialogs.success.activeSelf);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void Scene4PlaysACutsceneWhenEnemy2Dies()
    {
        BuildHeroFight(4, enemy1z: 50);
        var fakes = Obj("enemyFake");
        // Ten fake children are needed because the cutscene drives child 5, which starts with its
        // walker off.
        for (int i = 0; i < 10; i++)
        {
            var fake = Obj("fake" + i, parent: fakes.transform);
            fake.AddComponent<Animation>();
            fake.AddComponent<CharterScript>().enabled = false;
        }
        var start = fighter.MainCamer1.AddComponent<lvlStart>();
        start.enabled = false;
        start.enemyFake = fakes;
        // eneCounter2 is preset to 3 with no punch thrown. Within 5.1 s Enemy2 is gone and fake
        // child 5 is running with its walker on; it hides within 7 more seconds.
        heroattack.eneCounter2 = 3;
        Engine.Run(5.1f);
        Assert.True(enemies[2] == null);
        var runner = fakes.transform.GetChild(5);
        Assert.True(Anim(runner.gameObject).IsPlaying("run") && runner.GetComponent<CharterScript>().enabled);
        Engine.Run(7f);
        Assert.False(runner.gameObject.activeSelf);
    }

    [Fact]
    public void EnemiesInReachTakeTheHerosLivesUntilItDies()
    {
        // Enemy1 stands 1.2 ahead. This is the spot where the test expects the enemies' attacks to
        // cost the hero lives.
        BuildHeroFight(6, enemy1z: 1.2f);
        var health = fighter.MainCamera.AddComponent<herohealth>();
        health.theNewMaterial = Grey;
        // Sets herohealth's fields life1 to life7 by reflection. Each gets a renderer so that
        // greying it can be read through Mat.
        for (int i = 1; i <= 7; i++) typeof(herohealth).GetField("life" + i).SetValue(health, WithRenderer(Obj("life" + i)));
        health.superman = fighter.gameObject;
        health.buttons = Obj("buttons");
        health.joystick = Obj("joystick");
        Engine.Step();
        Assert.True(enemies[1].GetComponent<attacking>().enabled && enemies[2].GetComponent<attacking2>().enabled);
        Engine.Run(4.1f);
        // After 4.1 s two lives are gone: life2 is grey and life3 still has no material.
        Assert.Equal(2, herohealth.lifecount);
        Assert.True(Anim(enemies[1]).IsPlaying("attack1"));
        Assert.True(Mat(health.life2) == Grey && Mat(health.life3) == null);
        Engine.Run(10.5f);
        // Around 14.6 s all seven lives are gone and lifecount stays at 7 afterwards. The buttons
        // and joystick are hidden and the death animation plays.
        Assert.Equal(7, herohealth.lifecount);
        Assert.False(health.buttons.activeSelf || health.joystick.activeSelf);
        Assert.True(heroattack.enemykilled1 && heroattack.enemykilled10);
        Assert.True(Anim(fighter.gameObject).IsPlaying("dieforward"));
        Engine.Run(7.3f);
        Assert.Equal(7, herohealth.lifecount);
        Assert.False(dialogs.failed.activeSelf);
        // The failed dialog appears between 7.3 s and 7.6 s after the death.
        Engine.Run(0.3f);
        Assert.True(dialogs.failed.activeSelf);
    }

    private CollisionDetection fight;
    private GameObject fighterHero;

    private void BuildFireFight(int level)
    {
        Load(level);
        LevelCamera();
        // The five buttons sit in a row at x = -4, -2, 0, 2, 4, so each Click hits only its own
        // box. The names must match TimeController's public fields, which are set by reflection.
        var buttons = new[] { "fire", "fire1", "fire2", "fire3", "fixCrane" };
        for (int i = 0; i < buttons.Length; i++)
            typeof(TimeController).GetField(buttons[i]).SetValue(timer, Box(buttons[i], -4 + 2 * i, -2, 10));
        Fill(timer, name => name == "firepause" || name == "mycrane");
        // The fix clip lasts 1.5 s; the crane test checks the swap just before and just after that
        // time.
        timer.fixAnim.AddComponent<Animation>().clip = new AnimationClip { length = 1.5f };
        // The hero stands at x = 50, well away from the button row, so clicks and contacts do not
        // mix.
        fighterHero = Obj("hero", 50, 0, 0);
        fighterHero.AddComponent<CharacterController>();
        fighterHero.AddComponent<AudioSource>();
        fighterHero.AddComponent<Animation>();
        fighterHero.AddComponent<firearea>();
        timer.dragon = fighterHero;
        fight = fighterHero.AddComponent<CollisionDetection>();
        Fill(fight);
        fight.enemy.AddComponent<Animation>();
        fight.dragon = fighterHero;
        fight.fire1 = timer.fire1;
        fight.theNewMaterial = Grey;
        // Five lives; LivesLost counts how many of them are inactive.
        fight.playerLife = new GameObject[5];
        for (int i = 0; i < 5; i++) fight.playerLife[i] = Obj("life" + i);
        fight.tmCash = Obj("cash").AddComponent<TextMesh>();
        fight.tmperson = Obj("person").AddComponent<TextMesh>();
        Engine.Step();
    }

    /// <summary>
    /// Puts a new untagged enemy 1 ahead of the hero, then calls a zero Move so the hero's
    /// controller registers the contact without the hero moving.
    /// </summary>
    private GameObject Engage(string name)
    {
        var enemy = Enemy(name, 50, 1f, "Untagged");
        fighterHero.GetComponent<CharacterController>().Move(Vector3.zero);
        return enemy;
    }

    private int LivesLost() { return System.Array.FindAll(fight.playerLife, l => !l.activeSelf).Length; }

    [Fact]
    public void ThreeFirePressesInContactKillTheEnemyAndTheGoalOpensSuccess()
    {
        BuildFireFight(10);
        var enemy = Engage("enemy1");
        // On contact the enemy's walker is turned off and the static enemycollide flag goes up
        // shortly after.
        Assert.False(enemy.GetComponent<CharterScript>().enabled);
        Engine.Run(0.5f);
        Assert.True(CollisionDetection.enemycollide);
        Click(timer.fire1);
        Engine.Run(0.5f);
        Click(timer.fire2);
        // After fire2 and a call to muka, elephanthealthcounter reads 1.
        timer.muka();
        Assert.Equal(1, TimeController.elephanthealthcounter);
        Engine.Run(0.5f);
        Assert.True(Greyed(enemy, 0) && Anim(enemy).IsPlaying("hit"));
        Engine.Run(1.1f);
        Click(timer.fire3);
        Engine.Run(2.1f);
        Assert.True(Greyed(enemy, 1) && !Greyed(enemy, 2));
        // The third hit disables the controller and collider in the same step and raises
        // firearea.counter to 1. The death animation and the grey third part follow within a
        // second.
        Click(timer.fire1);
        Engine.Step();
        Assert.Equal(1, firearea.counter);
        Assert.False(enemy.GetComponent<CharacterController>().enabled || enemy.GetComponent<BoxCollider>().enabled);
        Engine.Run(1f);
        Assert.True(Greyed(enemy, 2) && Anim(enemy).IsPlaying("death"));
        Assert.False(dialogs.success.activeSelf);
        // Success opens about 3.1 s after the death, with no life lost along the way.
        Engine.Run(3.1f);
        Assert.True(dialogs.success.activeSelf);
        Assert.Equal(0, LivesLost());
    }

    [Fact]
    public void HitsOnTheSecondEnemyLandOnItAndLeaveTheFirstAsItWas()
    {
        BuildFireFight(5);
        var enemy1 = Engage("enemy1");
        Engine.Step();
        // Each stray enemy is moved 20 away after contact, so only the last one engaged stays in
        // reach.
        enemy1.transform.position = new Vector3(50, 0, 20);
        Engine.Step();
        var stray = Engage("enemy2");
        Engine.Step();
        stray.transform.position = new Vector3(50, 0, 20);
        Engine.Step();
        // fight.character keeps a position set from outside across a step.
        fight.character.transform.position = new Vector3(1, 2, 3);
        Engine.Step();
        Assert.Equal(new Vector3(1, 2, 3), fight.character.transform.position);
        var enemy2 = Engage("enemy2");
        Click(timer.fire1);
        Engine.Run(1f);
        Assert.True(Greyed(enemy2, 0) && Anim(enemy2).IsPlaying("hit"));
        Engine.Run(1.1f);
        Click(timer.fire1);
        Engine.Run(1f);
        Assert.True(Greyed(enemy2, 1) && Anim(enemy2).IsPlaying("hit"));
        Engine.Run(1.1f);
        Click(timer.fire1);
        Engine.Run(1f);
        Assert.True(Greyed(enemy2, 2) && Anim(enemy2).IsPlaying("death"));
        // Three hits on the second enemy leave every part of the first untouched, and it keeps
        // walking.
        Assert.False(Greyed(enemy1, 0) || Greyed(enemy1, 1) || Greyed(enemy1, 2));
        Assert.True(Anim(enemy1).IsPlaying("walk"));
        var another = Engage("enemy2");
        for (int i = 0; i < 3; i++) { Engine.Run(1.1f); Click(timer.fire1); Engine.Run(1f); }
        Assert.True(Greyed(another, 2) && Anim(another).IsPlaying("death"));
        // firearea.counter counts kills: one for each of the two enemies that died.
        Assert.Equal(2, firearea.counter);
    }

    [Fact]
    public void TheSecondEnemyInReachTakesOneLifeEachAttackCycleUntilTheHeroDies()
    {
        BuildFireFight(10);
        var enemy2 = Engage("enemy2");
        // An enemy in contact starts attack1 by 5.5 s and the first life is gone by 8 s. Four more
        // lives go over the next 30 s.
        Engine.Run(5.5f);
        Assert.True(Anim(enemy2).IsPlaying("attack1"));
        Engine.Run(2.5f);
        Assert.Equal(1, LivesLost());
        Assert.True(Anim(enemy2).IsPlaying("idle2"));
        Engine.Run(30f);
        Assert.Equal(5, LivesLost());
        // At the fifth lost life the fire button and joysticks hide and the hero plays death;
        // failed opens within 5 s.
        Assert.False(timer.fire1.activeSelf || fight.joysticks.activeSelf);
        Assert.True(Anim(fighterHero).IsPlaying("death"));
        Engine.Run(5f);
        Assert.True(dialogs.failed.activeSelf);
    }

    [Fact]
    public void DestinationPaysOnceAndAFailContactFails()
    {
        // Starting cash is 50, so the paid 100 shows as 150.
        PlayerPrefs.SetInt("myCash", 50);
        BuildFireFight(7);
        var joystickEvent = Camera.main.gameObject.AddComponent<JoystickEvent>();
        joystickEvent.hero = fighterHero;
        var stick = Obj("joystick").AddComponent<EasyJoystick>();
        Box("destination", 50, 0, 3);
        // Pushing the stick forward walks the hero from z = 0 into the destination box at z = 3
        // within 2 s.
        stick.On_Manual(new Vector2(0, 1));
        Engine.Run(2f);
        Assert.Equal(150, PlayerPrefs.GetInt("myCash"));
        Assert.Equal("150", fight.tmCash.text);
        Assert.True(dialogs.success.activeSelf && !fight.controls.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        // A box tagged fail is placed at z = -3, and the hero is moved onto it and given a zero
        // Move to register the contact.
        Box("fail", 50, 0, -3, "fail");
        fighterHero.transform.position = new Vector3(50, 0, -3);
        fighterHero.GetComponent<CharacterController>().Move(Vector3.zero);
        Assert.True(dialogs.failed.activeSelf);
        // Cash stays at 150 after the failure, so the destination paid only once and failing takes
        // nothing back.
        Assert.Equal(150, PlayerPrefs.GetInt("myCash"));
    }

    [Fact]
    public void FireOpensTheTankWindowAndTheDiggerClickWorks()
    {
        BuildFireFight(8);
        Click(timer.fire);
        // Fire sets tankfire, shows firepause and hides fire. About 9.6 s later the two have
        // swapped back.
        Assert.True(TimeController.tankfire && timer.firepause.activeSelf && !timer.fire.activeSelf);
        Engine.Run(9.6f);
        Assert.True(timer.fire.activeSelf && !timer.firepause.activeSelf);
        timer.pizzaboy.SetActive(false);
        timer.controls.SetActive(false);
        // The digger click is made with a chartercam rig above the main camera. pizzaboy and
        // controls are hidden first so that the click is seen switching them on.
        var rigCam = Obj("rig").AddComponent<chartercam>();
        Camera.main.transform.SetParent(rigCam.transform);
        Click(Box("digger", 0, 3, 10, "digger"));
        Assert.True(timer.pizzaboy.activeSelf && timer.controls.activeSelf && !timer.diggerIcon.activeSelf);
    }

    [Fact]
    public void TheCraneButtonPlaysTheFixThenShowsTheRepairedCrane()
    {
        BuildFireFight(8);
        Click(timer.fixCrane);
        Assert.True(timer.fixAnim.GetComponent<Animation>().isPlaying && !timer.fixCrane.activeSelf);
        // At 1.4 s the fix is still showing; by 1.6 s, past the 1.5 s clip, it is hidden and the
        // repaired crane is shown.
        Engine.Run(1.4f);
        Assert.True(timer.fixAnim.activeSelf && !timer.mycrane.activeSelf);
        Engine.Run(0.2f);
        Assert.True(!timer.fixAnim.activeSelf && timer.mycrane.activeSelf);
        Assert.Empty(Errors);
    }

    private enemyDetector detector;
    private GameObject punchHero;

    private GameObject BuildBeatPunch(int level)
    {
        Load(level);
        LevelCamera();
        punchHero = Obj("hero");
        punchHero.AddComponent<Animation>();
        punchHero.AddComponent<DetectEnemyNum>();
        var manager = Obj("enemies");
        manager.AddComponent<AudioSource>();
        manager.AddComponent<LookAtTarget2>().target = punchHero.transform;
        detector = manager.AddComponent<enemyDetector>();
        detector.player = punchHero;
        detector.punchSound = new AudioClip("punch");
        // first stands far off at x = 20 and second stands 0.9 ahead, so index 1 is the enemy that
        // engages first.
        detector.Enemies = new[] { Enemy("first", 20, 0), Enemy("second", 0, 0.9f) };
        for (int i = 0; i < 2; i++)
        {
            var body = detector.Enemies[i].transform.GetChild(0);
            // Three parts go under each enemy's body (child 0); the punches hide them one by one
            // and finally the body itself.
            for (int part = 0; part < 3; part++) Obj("part" + part, parent: body.transform);
            var pd = detector.Enemies[i].AddComponent<PlayerDetector>();
            // tag here is PlayerDetector's own integer, 1 and 2; the first test expects
            // DetectEnemyNum.enemyTag to read 2 for the enemy ahead.
            pd.tag = i + 1;
            pd.player = punchHero;
        }
        var bar = Obj("bar").AddComponent<bar2>();
        Engine.Step();
        return bar.gameObject;
    }

    [Fact]
    public void BeatPunchEnemyAheadAttacksAndThreePunchesKillIt()
    {
        var bar = BuildBeatPunch(13);
        var enemy = detector.Enemies[1];
        var sounds = detector.GetComponent<AudioSource>().oneShots;
        Engine.Step();
        // The enemy ahead is reported as tag 2, stops walking and idles before it attacks.
        Assert.Equal(2, DetectEnemyNum.enemyTag);
        Assert.False(enemy.GetComponent<CharterScript>().enabled);
        Assert.True(Anim(enemy).IsPlaying("idle2"));
        Engine.Run(1f);
        // Within about a second of facing the enemy, the health bar's x scale has dropped below
        // 0.72.
        Assert.True(bar.transform.localScale.x < 0.72f);
        Engine.Run(0.2f);
        Assert.True(Anim(enemy).IsPlaying("attack1"));
        // One attack plays exactly one punch sound; the hero's hit animation follows 0.2 s later.
        Assert.Single(sounds.FindAll(c => c == detector.punchSound));
        Engine.Run(0.2f);
        Assert.True(Anim(punchHero).IsPlaying("hit"));
        Engine.Run(2.5f);
        var body = enemy.transform.GetChild(0);
        // After two presses 0.5 s apart, part 1 is hidden and part 2 still shows. A press 1.5 s
        // later hides part 2 after 2.2 s. A further press hides the body, adds one kill and starts
        // death; the enemy is gone 2 s later.
        detector.btn_Punch();
        Engine.Run(0.5f);
        detector.btn_Punch();
        Engine.Run(0.2f);
        Assert.False(body.GetChild(1).gameObject.activeSelf);
        Assert.True(body.GetChild(2).gameObject.activeSelf);
        Assert.True(Anim(enemy).IsPlaying("hit"));
        Engine.Run(1.5f);
        detector.btn_Punch();
        Engine.Run(2.2f);
        Assert.False(body.GetChild(2).gameObject.activeSelf);
        detector.btn_Punch();
        Engine.Run(0.2f);
        Assert.False(body.gameObject.activeSelf);
        Assert.Equal(1, enemyDetector.enemyCounter);
        Assert.True(Anim(enemy).IsPlaying("death"));
        Engine.Run(2f);
        Assert.True(enemy == null);
    }

    [Fact]
    public void AfterAKillTheNextEnemyCanBePunchedAndWalkingAwayLeavesNoHitOrDeathUndone()
    {
        BuildBeatPunch(13);
        Engine.Step();
        // Three presses 2.2 s apart kill the enemy ahead.
        for (int i = 0; i < 3; i++) { detector.btn_Punch(); Engine.Run(2.2f); }
        Assert.True(detector.Enemies[1] == null);
        var next = detector.Enemies[0];
        var body = next.transform.GetChild(0);
        // The remaining enemy is moved to the spot 0.9 ahead.
        next.transform.position = new Vector3(0, 0, 0.9f);
        Engine.Step();
        detector.btn_Punch();
        Engine.Step();
        Assert.False(body.GetChild(1).gameObject.activeSelf);
        Engine.Run(0.5f);
        // The hero steps away in the middle of a hit and comes back 1.2 to the side. A press there
        // still plays one sound, and two more presses hide the body.
        punchHero.transform.position = new Vector3(0, 0, -5);
        Engine.Run(2f);
        punchHero.transform.position = new Vector3(-1.2f, 0, 0.9f);
        Engine.Step();
        var sounds = detector.GetComponent<AudioSource>().oneShots;
        int before = sounds.Count;
        detector.btn_Punch();
        Assert.Equal(before + 1, sounds.Count);
        for (int i = 0; i < 2; i++) { Engine.Run(2.2f); detector.btn_Punch(); }
        Engine.Step();
        Assert.False(body.gameObject.activeSelf);
        // Walking off right after the kill still leaves the enemy destroyed within 2.1 s.
        punchHero.transform.position = new Vector3(0, 0, -5);
        Engine.Run(2.1f);
        Assert.True(next == null);
    }

    [Fact]
    public void AnEmptyHealthBarFailsTheLevel()
    {
        var bar = BuildBeatPunch(3);
        // The bar is shrunk to almost nothing and playerHealth is set; within 0.2 s failed opens
        // and time is frozen.
        bar.transform.localScale = new Vector3(0.0004f, 1, 1);
        bar2.playerHealth = true;
        Engine.Run(0.2f);
        Assert.True(dialogs.failed.activeSelf);
        Assert.Equal(0f, Time.timeScale);
    }
}
