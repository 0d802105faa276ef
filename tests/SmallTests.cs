/*
 * Exercises the touch and button scripts and the small standalone behaviours, each against a
 * handful of objects and a few frames. Clicks go through Scene.Click, which projects an object to
 * the screen with the main camera and runs the frame; Mybutton.HitChecker and Utilsss are called
 * directly against the input and screen values the test sets.
 */
using UnityEngine;
using Xunit;

/// <summary>Touch and button plug-in scripts, and the small behaviours.</summary>
public class SmallTests : Scene
{
    /// <summary>
    /// A click at (400, 470) that hits nothing spawns no monster. A Monster destroyed before the
    /// next click does not react, so clicking the rock removes it and adds just one monster, at z
    /// 0.6 and at the height the screen's top edge has at that depth.
    /// </summary>
    [Fact]
    public void TouchingAnObjectReplacesItWithAMonsterOnTheTopEdge()
    {
        MainCamera();
        Obj("touch").AddComponent<EasyTouch>();
        var monster = Obj("spawner").AddComponent<Monster>();
        monster.enemy = Obj("monster", 0, -100, 0);
        monster.enemy.tag = "monster";
        var rock = Box("rock", 0, 0, 5);
        Engine.Step();
        Input.Click(new Vector3(400, 470, 0));
        Engine.Step();
        Assert.Single(GameObject.FindGameObjectsWithTag("monster"));
        var gone = Obj("old spawner").AddComponent<Monster>();
        gone.enemy = monster.enemy;
        Engine.Step();
        Object.Destroy(gone.gameObject);
        Engine.Step();
        Click(rock);
        Assert.True(rock == null);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("monster").Length);
        var spawned = GameObject.FindGameObjectsWithTag("monster")[1];
        Assert.Equal(0.6f, spawned.transform.position.z, 3);
        Assert.Equal(Camera.main.ScreenToWorldPoint(new Vector3(0, 480, 0.6f)).y, spawned.transform.position.y, 3);
    }

    /// <summary>
    /// Clicking another EasyButton leaves the level unchanged; only the exit button loads
    /// StartMenu. Each click is followed by one more step before the level is checked.
    /// </summary>
    [Fact]
    public void ReleasingTheExitButtonLoadsTheStartMenu()
    {
        MainCamera();
        var button = Box("exit", 0, 0, 5);
        button.AddComponent<EasyButton>();
        button.AddComponent<ExitButton>();
        var other = Box("other", 2, 0, 5);
        other.AddComponent<EasyButton>();
        Engine.Step();
        Click(other);
        Engine.Step();
        Assert.NotEqual("StartMenu", Application.loadedLevelName);
        Click(button);
        Engine.Step();
        Assert.Equal("StartMenu", Application.loadedLevelName);
    }

    /// <summary>
    /// After 1 s Bullet has moved 0.8 along z, DelItSelf has risen 5 and the spinners have turned
    /// 25, 160 and 18 degrees; by 2.1 s the bullet has destroyed itself.
    /// </summary>
    [Fact]
    public void MoversRiseSpinAndExpire()
    {
        var bullet = Obj("bullet").AddComponent<Bullet>();
        var riser = Obj("riser").AddComponent<DelItSelf>();
        var spinners = new MonoBehaviour[] { Obj("target").AddComponent<targetrotate>(), Obj("tyre").AddComponent<tyrerotate>(), Obj("excavator").AddComponent<rotationexcavator>() };
        Engine.Run(1f);
        Assert.Equal(0.8f, bullet.transform.position.z, 3);
        Assert.Equal(5f, riser.transform.position.y, 3);
        Assert.Equal(new[] { 25f, 160f, 18f }, System.Array.ConvertAll(spinners, sp => (float)System.Math.Round(Quaternion.Angle(Quaternion.identity, sp.transform.rotation))));
        Engine.Run(1.1f);
        Assert.True(bullet == null);
    }

    /// <summary>
    /// Running several frames and finding a play count of 1 shows s starts the sound once, not each
    /// frame.
    /// </summary>
    [Fact]
    public void TheSoundIsStartedOnceNotEveryFrame()
    {
        var sound = Obj("sound").AddComponent<AudioSource>();
        sound.gameObject.AddComponent<s>();
        Engine.Run(0.2f);
        Assert.True(sound.isPlaying);
        Assert.Equal(1, sound.playCount);
    }

    /// <summary>
    /// Clicking the water box shows its waterfall. HitChecker is false while front is active, true
    /// once it is hidden, and false at a point away from button. On a 1600 by 1080 screen getX maps
    /// 400 to 800 and percY maps 240 to 540; isBackKeyPressed is true in the frame Escape is
    /// pressed and false in the next.
    /// </summary>
    [Fact]
    public void ClickHelpersWaterfallAndLayoutMapping()
    {
        MainCamera();
        var water = Box("water", 0, 0, 5).AddComponent<asdasdasd>();
        water.waterfall = Hidden("waterfall");
        Obj("buttons").AddComponent<Mybutton>();
        var front = Box("front", 2, 0, 4);
        var button = Box("button", 2, 0, 6);
        Engine.Step();
        Click(water.gameObject);
        Assert.True(water.waterfall.activeSelf);
        Input.mousePosition = Camera.main.WorldToScreenPoint(button.transform.position);
        Assert.False(Mybutton.HitChecker(button));
        front.SetActive(false);
        Assert.True(Mybutton.HitChecker(button, Camera.main));
        Input.mousePosition = new Vector3(400, 470, 0);
        Assert.False(Mybutton.HitChecker(button));
        Screen.width = 1600;
        Screen.height = 1080;
        Assert.Equal(800f, Utilsss.getX(400), 3);
        Assert.Equal(540f, Utilsss.percY(240), 3);
        Key(KeyCode.Escape);
        Assert.True(new Utilsss().isBackKeyPressed());
        Engine.Step();
        Assert.False(new Utilsss().isBackKeyPressed());
    }

    /// <summary>
    /// The source has twelve materials and the copy gets only the first eleven after one frame.
    /// </summary>
    [Fact]
    public void ShiftCopiesElevenMaterials()
    {
        var source = WithRenderer(Obj("source"));
        var mats = new Material[12];
        for (int i = 0; i < 12; i++) mats[i] = new Material("m" + i);
        source.GetComponent<Renderer>().materials = mats;
        var copy = Obj("copy").AddComponent<shift>();
        copy.t = source;
        Engine.Step();
        Assert.Equal(mats[..11], copy.materials);
    }

    /// <summary>
    /// A first frame logs the far wall, 8 units ahead. After an enemy box and a Cube22 trigger are
    /// added, a zero move logs the long s line twice and "enemy ganjaa".
    /// </summary>
    [Fact]
    public void DebugProbesLogWhatTheirRaysAndContactsFind()
    {
        var probe = Obj("probe");
        probe.AddComponent<CharacterController>();
        probe.AddComponent<collision>();
        probe.AddComponent<attack>();
        probe.AddComponent<test>();
        Box("far wall", 0, 0, 8);
        Box("carcollide", 1f, 0, 0, "carcollide");
        Engine.Step();
        Assert.Contains("far wall", Debug.logs);
        Box("enemy", 0, 0, -1f, "enemy");
        var trigger = Box("Cube22", -1f, 0, 0);
        trigger.GetComponent<BoxCollider>().isTrigger = true;
        // The zero offset moves nothing and only raises contacts with the boxes now around the
        // probe.
        probe.GetComponent<CharacterController>().Move(Vector3.zero);
        Assert.Equal(2, Debug.logs.FindAll(l => l == "sssssssssssssssssssssssssssssss").Count);
        Assert.Contains("enemy ganjaa", Debug.logs);
    }
}
