/*
 * Drives the hero, climbing, camera, cutscene, parking and patrol scripts through a stepped engine
 * and checks positions, facing, animations and which objects are shown. Each test builds only the
 * objects its scripts read, using Scene's helpers, then advances time with Engine.Run or
 * Engine.Step and asserts between steps. Walker gives a body the controller and animation the
 * movement scripts use, BuildClimber prepares a level with a filled-in climbing script kept in
 * climber, and Trigger with MoveTo raise contacts by moving the controller. Static flags such as
 * animationsControl.climb are set by the tests themselves before acting.
 */
using UnityEngine;
using Xunit;

/// <summary>Hero movement, climbing, cameras, cutscenes, parking and patrols.</summary>
public class MovementTests : Scene
{
    /// <summary>
    /// The body is placed at height 0 and gets a CharacterController to move through and an
    /// Animation whose playing clip the tests check.
    /// </summary>
    private static GameObject Walker(string name, float x = 0, float z = 0)
    {
        var hero = Obj(name, x, 0, z);
        hero.AddComponent<CharacterController>();
        hero.AddComponent<Animation>();
        return hero;
    }

    /// <summary>
    /// Allows 0.1 either way, so a position built up from per-frame moves still matches when the
    /// frame steps don't divide the time exactly.
    /// </summary>
    private static bool Near(float expected, float actual) { return System.Math.Abs(expected - actual) < 0.1f; }

    /// <summary>
    /// With climb off, a rightward stick runs the hero along +x at about 4 units a second facing
    /// right, and a centred stick gives idle in one frame. With climb on, the stick (-1, 1) lifts
    /// the hero about 2 units in half a second while x stays at 4 and the facing stays right, so
    /// the horizontal part of the input has no effect while climbing.
    /// </summary>
    [Fact]
    public void TheJoystickRunsAndTurnsTheHeroAndClimbsWhileClimbing()
    {
        var hero = Walker("hero");
        MainCamera().AddComponent<JoystickEvent>().hero = hero;
        var stick = Obj("joystick").AddComponent<EasyJoystick>();
        // climb is static, so it is set before any input to pick the running branch whatever an
        // earlier test left.
        animationsControl.climb = false;
        stick.On_Manual(new Vector2(1, 0));
        Engine.Run(1f);
        Assert.True(Near(4, hero.transform.position.x));
        Assert.Equal(Vector3.right, hero.transform.forward);
        Assert.True(hero.GetComponent<Animation>().IsPlaying("run"));
        stick.On_Manual(Vector2.zero);
        Engine.Step();
        Assert.True(hero.GetComponent<Animation>().IsPlaying("idle"));
        animationsControl.climb = true;
        stick.On_Manual(new Vector2(-1, 1));
        Engine.Run(0.5f);
        Assert.True(Near(2, hero.transform.position.y) && Near(4, hero.transform.position.x));
        Assert.Equal(Vector3.right, hero.transform.forward);
    }

    /// <summary>
    /// With Vertical held, half a second on the default platform leaves the hero at the origin; the
    /// same half second as WindowsPlayer moves it about 2 units along +z and hides the on-screen
    /// stick.
    /// </summary>
    [Fact]
    public void TheKeyboardDrivesTheJoystickOnTheWindowsPlayerOnly()
    {
        var hero = Walker("hero");
        MainCamera().AddComponent<JoystickEvent>().hero = hero;
        var stick = Obj("joystick").AddComponent<EasyJoystick>();
        stick.gameObject.AddComponent<ManualControl>().Joystick = stick;
        animationsControl.climb = false;
        Input.SetAxis("Vertical", 1);
        Engine.Run(0.5f);
        Assert.Equal(Vector3.zero, hero.transform.position);
        // The platform is switched mid-test so the first run shows the keyboard has no effect on
        // other platforms.
        Application.platform = RuntimePlatform.WindowsPlayer;
        Engine.Run(0.5f);
        Assert.False(stick.visible);
        Assert.True(Near(2, hero.transform.position.z));
    }

    /// <summary>
    /// Set by BuildClimber so the climbing tests can reach the objects Fill gave the script.
    /// </summary>
    private animationsControl climber;

    /// <summary>
    /// Loads the level, adds the level camera with its dialogs and timer, and gives the hero an
    /// animationsControl. Fill gives each unset GameObject field an object of its name: joystickup
    /// and the Enemy fields not ending in fake start hidden, every other one starts active. The
    /// closing step runs a first frame before the test acts.
    /// </summary>
    private GameObject BuildClimber(int level)
    {
        Load(level);
        LevelCamera().AddComponent<JoystickEvent>();
        var hero = Walker("hero");
        hero.AddComponent<AudioSource>();
        climber = hero.AddComponent<animationsControl>();
        // Assigned before Fill, which only fills unset fields, so it keeps the real camera.
        climber.MainCamera = Camera.main.gameObject;
        Fill(climber, name => name == "joystickup" || name.StartsWith("Enemy") && !name.EndsWith("fake"));
        // The tests compare this exact clip against the recorded one-shots.
        climber.fall = new AudioClip("fall");
        Engine.Step();
        return hero;
    }

    /// <summary>
    /// A unit box made a trigger at the given z, so a controller moved into it reports a trigger
    /// contact instead of being stopped.
    /// </summary>
    private static GameObject Trigger(string name, float z, string tag = "Untagged")
    {
        var trigger = Box(name, 0, 0, z, tag);
        trigger.GetComponent<BoxCollider>().isTrigger = true;
        return trigger;
    }

    /// <summary>
    /// Moves by the offset from the current position to (0, 0, z), so contacts on the way are
    /// reported; x and y also return to 0.
    /// </summary>
    private static void MoveTo(GameObject hero, float z)
    {
        hero.GetComponent<CharacterController>().Move(new Vector3(0, 0, z) - hero.transform.position);
    }

    /// <summary>
    /// In level 4, touching climbup1 warps the hero to climb1Position, sets climb, shows joystickup
    /// and hides the trigger, the buttons and the normal joystick. Touching Wall1 leaves the hero
    /// at (1.5, 1.5, 10.1) playing jumpStand with the fake joystick and buttons shown and climb
    /// cleared; 0.6 s later the normal joystick is back. Wall2 followed by landing on a floor ends
    /// in idle without the failure dialog.
    /// </summary>
    [Fact]
    public void ClimbingUpOntoTheLedgeAndDown()
    {
        var hero = BuildClimber(4);
        // climb1Position is a plain object from Fill, so it is placed to give a known warp target.
        climber.climb1Position.transform.position = new Vector3(0, 0, 10);
        var start = Trigger("climbup1", 3);
        MoveTo(hero, 2);
        // The hero ends at climb1Position, not at z 2, so the trigger contact overrode the move.
        Assert.Equal(new Vector3(0, 0, 10), hero.transform.position);
        Assert.True(animationsControl.climb && climber.joystickup.activeSelf);
        Assert.False(start.activeSelf || climber.buttons.activeSelf || climber.joystickorg.activeSelf);
        Trigger("Wall1", 11);
        MoveTo(hero, 10.1f);
        Assert.Equal(new Vector3(1.5f, 1.5f, 10.1f), hero.transform.position);
        Assert.True(hero.GetComponent<Animation>().IsPlaying("jumpStand") && climber.joystickfake.activeSelf && climber.buttons.activeSelf);
        Assert.False(animationsControl.climb);
        Engine.Run(0.6f);
        Assert.True(climber.joystickorg.activeSelf && !climber.joystickfake.activeSelf);
        // Setting the position directly raises no contact, so the next contacts come only from
        // Wall2 and the floor.
        hero.transform.position = Vector3.zero;
        Trigger("Wall2", 1);
        MoveTo(hero, 0.1f);
        Box("floor", 0, -1.4f, 0, "floor");
        MoveTo(hero, 0);
        // Six seconds is longer than the 5 to 5.3 s after which a fatal fall shows failed in the
        // roof test, so a hidden dialog here means the landing was not fatal.
        Engine.Run(6f);
        Assert.True(hero.GetComponent<Animation>().IsPlaying("idle"));
        Assert.False(dialogs.failed.activeSelf);
    }

    /// <summary>
    /// In level 15 the first floor contact plays dieforward, hides the buttons and normal joystick
    /// and disables the camera's JoystickEvent. The failure dialog appears only between 5 and 5.3
    /// seconds after the fall.
    /// </summary>
    [Fact]
    public void TouchingTheFloorFromTheRoofKillsTheHero()
    {
        var hero = BuildClimber(15);
        Box("floor", 0, -1.4f, 0, "floor");
        MoveTo(hero, 0);
        Assert.False(climber.buttons.activeSelf);
        Assert.True(hero.GetComponent<Animation>().IsPlaying("dieforward"));
        Assert.False(Camera.main.GetComponent<JoystickEvent>().enabled || climber.joystickorg.activeSelf);
        // A second contact plays fall again, giving two recorded one-shots, while the buttons stay
        // hidden.
        MoveTo(hero, 0);
        Assert.False(climber.buttons.activeSelf);
        Assert.Equal(new[] { climber.fall, climber.fall }, hero.GetComponent<AudioSource>().oneShots);
        Engine.Run(5f);
        Assert.False(dialogs.failed.activeSelf);
        Engine.Run(0.3f);
        Assert.True(dialogs.failed.activeSelf);
    }

    /// <summary>
    /// Touching the alarm sets the static alarmOn, shows the warning and its sound, hides the alarm
    /// trigger and shows Enemy2 to Enemy4. The warning then blinks: off within 0.3 s, on again
    /// after another 0.5 s. Stepping into the Water box sets animwater and hides the buttons.
    /// </summary>
    [Fact]
    public void TheAlarmBlinksAndBringsTheGuardsAndWaterHidesTheButtons()
    {
        var hero = BuildClimber(4);
        var alarm = Trigger("alarm", 2);
        MoveTo(hero, 1.5f);
        Assert.True(animationsControl.alarmOn && climber.warning.activeSelf && climber.warningsound.activeSelf);
        Assert.False(alarm.activeSelf);
        Assert.True(climber.Enemy2.activeSelf && climber.Enemy3.activeSelf && climber.Enemy4.activeSelf);
        // Fill created the fake enemies visible, so their being hidden shows the alarm hides them;
        // Enemy5 started hidden and is not revealed.
        Assert.False(climber.Enemy5.activeSelf || climber.Enemy1fake.activeSelf || climber.Enemy3fake.activeSelf);
        Engine.Run(0.3f);
        Assert.False(climber.warning.activeSelf);
        Engine.Run(0.5f);
        Assert.True(climber.warning.activeSelf);
        Box("water", 0, 0, -1.5f, "Water");
        MoveTo(hero, -0.5f);
        Assert.True(animationsControl.animwater);
        Assert.False(climber.buttons.activeSelf);
    }

    /// <summary>
    /// The rig starts disabled and f_herostart, sent up from its child camera, enables it. Five
    /// seconds after each message it sits at the view named: heroView first, fightView after
    /// SetTar, heroView again after SetTar2.
    /// </summary>
    [Fact]
    public void TheCameraRigFollowsTheViewItIsSent()
    {
        var rig = Obj("cameraCube").AddComponent<chartercam>();
        rig.enabled = false;
        rig.heroView = Obj("behind hero", 0, 3, -6).transform;
        rig.fightView = Obj("fight", 2, 1, 2).transform;
        var camera = MainCamera();
        // SendMessageUpwards walks the parent chain, so the camera must hang under the rig for the
        // messages to reach chartercam.
        camera.transform.SetParent(rig.transform);
        Engine.Run(1f);
        camera.SendMessageUpwards("f_herostart");
        Assert.True(rig.enabled);
        Engine.Run(5f);
        Assert.Equal(rig.heroView.position, rig.transform.position);
        camera.SendMessageUpwards("SetTar");
        Engine.Run(5f);
        Assert.Equal(rig.fightView.position, rig.transform.position);
        camera.SendMessageUpwards("SetTar2");
        Engine.Run(5f);
        Assert.Equal(rig.heroView.position, rig.transform.position);
    }

    /// <summary>
    /// Over 2.9 s rotationCam turns about 29 degrees, about 10 a second, and targetflow keeps its
    /// own height of 7 while matching the target's z as CharterScript walks it. Within another 0.2
    /// s cameraControll disables that CharterScript, after which the target's z holds for a full
    /// second.
    /// </summary>
    [Fact]
    public void TheRigTurnsTheFollowerFollowsAndCameraControllStopsItsTarget()
    {
        var orbit = Obj("rig").AddComponent<rotationCam>();
        var target = Obj("target", 1, 1, 1);
        var follower = Obj("follower", 0, 7, 0).AddComponent<targetflow>();
        follower.target = target.transform;
        var walker = target.AddComponent<CharterScript>();
        walker.path = Obj("path").AddComponent<PathShow>();
        // The one path point is 99 units ahead, so the target is still moving when the follower's
        // z is compared.
        Obj("point", 1, 1, 100, walker.path.transform);
        Obj("camera").AddComponent<cameraControll>().targetObject = target;
        Engine.Run(2.9f);
        Assert.True(walker.enabled);
        Assert.True(Near(29, Quaternion.Angle(Quaternion.identity, orbit.transform.rotation)));
        Assert.True(follower.transform.position.y == 7 && Near(target.transform.position.z, follower.transform.position.z));
        Engine.Run(0.2f);
        Assert.False(walker.enabled);
        float z = target.transform.position.z;
        Engine.Run(1f);
        Assert.Equal(z, target.transform.position.z);
    }

    /// <summary>
    /// The pizzaboy1 box shows by 10.6 s; by 10.8 s it is hidden, the pizza shown and idlebaba
    /// playing; by 21.5 s the component is gone. pizaboywalk keeps the controls hidden at 30.0 s
    /// and by 30.1 s has shown them and been removed. Five seconds later the rig is at heroView.
    /// </summary>
    [Fact]
    public void ThePizzaBoyCutscenesPlayOnTheirTimers()
    {
        var rig = Obj("rig").AddComponent<chartercam>();
        rig.heroView = Obj("behind hero", 0, 3, -6).transform;
        MainCamera().transform.SetParent(rig.transform);
        var boy = Obj("pizzaboy").AddComponent<pizzaboy1>();
        boy.pizzaboyBox = Obj("box");
        boy.pizza = Hidden("pizza");
        boy.animationBaba = Obj("baba");
        boy.animationBaba.AddComponent<Animation>();
        var walk = Obj("walker").AddComponent<pizaboywalk>();
        walk.gamecontrols = Hidden("controls");
        Engine.Run(10.6f);
        Assert.True(boy.pizzaboyBox.activeSelf);
        Engine.Run(0.2f);
        Assert.True(!boy.pizzaboyBox.activeSelf && boy.pizza.activeSelf && boy.animationBaba.GetComponent<Animation>().IsPlaying("idlebaba"));
        Engine.Run(10.7f);
        Assert.True(boy == null);
        Engine.Run(8.5f);
        Assert.False(walk.gamecontrols.activeSelf);
        Assert.True(walk != null);
        Engine.Run(0.1f);
        // The destroyed component compares equal to null, yet its gamecontrols field can still be
        // read.
        Assert.True(walk == null && walk.gamecontrols.activeSelf);
        Engine.Run(5f);
        Assert.Equal(rig.heroView.position, rig.transform.position);
    }

    /// <summary>
    /// In level 9 the vehicle moving 2 units into the digger at z 3 shows the timer's pizzaboy and
    /// controls by the next frame and leaves the static heicalcollision.pizzaboy false; within five
    /// seconds the camera's parent reaches the fight view at (0, 0, 5).
    /// </summary>
    [Fact]
    public void TheVehicleMeetingTheDiggerBringsThePizzaBoy()
    {
        Load(9);
        LevelCamera();
        timer.pizzaboy = Hidden("pizzaboy");
        timer.controls = Hidden("controls");
        Obj("rig").AddComponent<chartercam>().fightView = Obj("fight", 0, 0, 5).transform;
        Camera.main.transform.SetParent(GameObject.Find("rig").transform);
        var vehicle = Walker("vehicle", 20);
        vehicle.AddComponent<heicalcollision>();
        Box("digger", 20, 0, 3, "digger");
        Engine.Step();
        vehicle.GetComponent<CharacterController>().Move(new Vector3(0, 0, 2f));
        Engine.Step();
        Assert.True(timer.pizzaboy.activeSelf && timer.controls.activeSelf);
        Assert.False(heicalcollision.pizzaboy);
        Engine.Run(5f);
        Assert.Equal(new Vector3(0, 0, 5), Camera.main.transform.parent.position);
    }

    /// <summary>
    /// Contact with a box named Road leaves the car at (0, 2, 0); once the box is named Parking,
    /// the car takes the reference's x and z but keeps y 2, takes its 90 degree yaw so it faces +x,
    /// becomes kinematic and shows parking. A second Parking box leaves the car where it is.
    /// </summary>
    [Fact]
    public void TheCarSnapsOntoTheParkingOnce()
    {
        var car = Obj("car", 0, 2, 0);
        car.AddComponent<Rigidbody>();
        var park = car.AddComponent<Detection>();
        park.parking = Hidden("parking");
        park.parkingRef = Obj("ref", 5, 9, 7);
        park.parkingRef.transform.rotation = Quaternion.Euler(0, 90, 0);
        var road = Box("Road");
        Engine.Step();
        Assert.Equal(new Vector3(0, 2, 0), car.transform.position);
        // Only the name changes and the tag stays Untagged, so the name is what selects parking.
        road.name = "Parking";
        Engine.Step();
        Assert.Equal(new Vector3(5, 2, 7), car.transform.position);
        Assert.Equal(Vector3.right, car.transform.forward);
        Assert.True(car.GetComponent<Rigidbody>().isKinematic && park.parking.activeSelf);
        // The reference is moved so a second snap would show as a jump to z 3.
        park.parkingRef.transform.position = new Vector3(-5, 0, 3);
        car.transform.position = new Vector3(-5, 2, 0);
        Box("Parking", -5, 0, 0);
        Engine.Step();
        Assert.Equal(new Vector3(-5, 2, 0), car.transform.position);
    }

    /// <summary>
    /// Starting at the origin at 2 units a second, the guard reaches p1 at 2 s and is halfway to p2
    /// at 3 s, facing +x. It reaches p2 at 4 s and p3 at 6 s, then heads back toward p1 along (-1,
    /// 0, 1); after one more unit it is near (3.29, 0, 0.71), within the bounds checked.
    /// </summary>
    [Fact]
    public void PatrolsWalkTheirPathAndStartOver()
    {
        var path = Obj("path").AddComponent<PathShow>();
        Obj("p1", 0, 0, 4, path.transform);
        Obj("p2", 4, 0, 4, path.transform);
        Obj("p3", 4, 0, 0, path.transform);
        var walker = Obj("guard").AddComponent<CharterScript>();
        walker.path = path;
        Engine.Run(3f);
        Assert.Equal(new Vector3(2, 0, 4), walker.transform.position);
        Assert.Equal(Vector3.right, walker.transform.forward);
        Engine.Run(3.5f);
        Assert.Equal(new Vector3(-1, 0, 1).normalized, walker.transform.forward);
        Assert.True(walker.transform.position.z > 0.6f && walker.transform.position.x < 3.4f);
        var looker = Obj("looker").AddComponent<LookAtTarget2>();
        looker.target = Obj("target", 3, 5, 3).transform;
        Engine.Step();
        // The target's height of 5 is ignored: forward is level, (3, 0, 3) normalised.
        Assert.Equal(new Vector3(3, 0, 3).normalized, looker.transform.forward);
        Engine.DrawGizmos();
        // The path's three points give two gizmo lines, ending at p2 and p3.
        Assert.Equal(2, Gizmos.lines.Count);
        Assert.Equal(new Vector3(4, 0, 4), Gizmos.lines[0].Value);
        Assert.Equal(new Vector3(4, 0, 0), Gizmos.lines[1].Value);
    }
}
