/*
 * Checks the tank level's firing chain: a click on the timer's fire button makes playsript launch
 * a projectile, held in gun.clone, whose sphereray rays mark tanks hit and count them, and two
 * hits show the success dialog. Other tests cover the separate ray counters, firearea's kill of
 * enemies around the hero, and TargetPod's arrow choosing a target by level and progress counters.
 * Tank and BuildGun supply the objects those scripts read, and tests reset the static counters
 * they rely on before running frames.
 */
using UnityEngine;
using Xunit;

/// <summary>Shooting from the tank, the projectile's rays, the hero's ray kills and the objective arrow.</summary>
public class ShootingTests : Scene
{
    /// <summary>
    /// A unit box tagged tank with a hidden smoke child; the tests detect a hit by that child
    /// becoming active.
    /// </summary>
    private static GameObject Tank(string name, float x, float z)
    {
        var tank = Box(name, x, 0, z, "tank");
        Hidden("smoke").transform.SetParent(tank.transform);
        return tank;
    }

    /// <summary>Scene 8's timer with its fire button, and a shooter at x 100 facing +z.</summary>
    private playsript BuildGun()
    {
        Load(8);
        LevelCamera();
        timer.fire = Box("fire", -3, -2, 10);
        timer.firepause = Hidden("firepause");
        var shooter = Box("shooter", 100, 0, 0);
        shooter.AddComponent<AudioSource>();
        var gun = shooter.AddComponent<playsript>();
        gun.count = Obj("count").AddComponent<TextMesh>();
        gun.dragonMouthPosition = Obj("mouth", 100, 0, 3, shooter.transform);
        // The template shell is parked at y -100, away from the tanks and ground at height 0.
        gun.fire = Box("shell", 0, -100, 0, "shell");
        gun.fire.AddComponent<sphereray>();
        gun.tank2fire = Hidden("tank2fire");
        gun.tank3fire = Hidden("tank3fire");
        gun.tank4fire = Hidden("tank4fire");
        gun.blast = new AudioClip("blast");
        return gun;
    }

    /// <summary>
    /// With the ground box hidden, the shell sets off tank2's smoke and tank2fire within half a
    /// second, the count reads 1 and blast plays once. After 9.5 s the shooter turns to tank3 and
    /// fires again, counting 2; success shows only within the next 3 s.
    /// </summary>
    [Fact]
    public void TheFireWindowShootsAProjectileThatBlowsUpTanksUntilTheGoal()
    {
        var gun = BuildGun();
        var shooter = gun.gameObject;
        var audio = shooter.GetComponent<AudioSource>();
        var tank2 = Tank("tank2", 100, 10);
        var tank3 = Tank("tank3", 110, 10);
        var ground = Box("ground", 100, 0, 5, "ground");
        // countertank4 is static, so it is zeroed to keep earlier tests' hits out of this one.
        sphereray.countertank4 = 0;
        Engine.Step();
        // The count text is written as 0 on the first frame, before any hit.
        Assert.Equal("0", gun.count.text);
        Click(timer.fire);
        Engine.Run(0.5f);
        Assert.Single(GameObject.FindGameObjectsWithTag("shell"));
        ground.SetActive(false);
        Engine.Run(0.5f);
        Assert.True(tank2.transform.GetChild(0).gameObject.activeSelf && gun.tank2fire.activeSelf);
        Assert.Equal("1", gun.count.text);
        // Filtering the one-shots to blast checks it played exactly once for the one hit, whatever
        // other clips played.
        Assert.Equal(new[] { gun.blast }, audio.oneShots.FindAll(c => c == gun.blast));
        Assert.Single(GameObject.FindGameObjectsWithTag("shell"));
        Engine.Run(9.5f);
        shooter.transform.LookAt(tank3.transform);
        Click(timer.fire);
        Engine.Run(1f);
        Assert.True(gun.tank3fire.activeSelf);
        Assert.Equal("2", gun.count.text);
        Assert.False(dialogs.success.activeSelf);
        Engine.Run(3f);
        Assert.True(dialogs.success.activeSelf);
    }

    /// <summary>
    /// The first shot flies 9.6 s before hitting tank2; the second, aimed at a wall 1000 units off,
    /// must still exist 4.8 s later and have passed x 300.
    /// </summary>
    [Fact]
    public void AnEarlierShotsFlightTimeDoesNotCutTheNextShotShort()
    {
        var gun = BuildGun();
        var ground = Box("ground", 100, 0, 5, "ground");
        Tank("tank2", 100, 10);
        var wall = Box("far wall", 1100, 0, 0);
        Engine.Step();
        Click(timer.fire);
        Engine.Run(8f);
        ground.SetActive(false);
        Engine.Run(1.6f);
        Assert.True(gun.tank2fire.activeSelf);
        gun.transform.LookAt(wall.transform);
        Click(timer.fire);
        // Taken right after the click, so the checks follow this shot.
        var second = gun.clone;
        Engine.Run(4.8f);
        Assert.False(second == null);
        Assert.True(second.transform.position.x > 300);
    }

    /// <summary>
    /// A shell with tank4 1.5 units ahead counts enemy3 once and logs "counter 3 1"; a shell with
    /// tank5 1.5 units behind counts countertank5 once, with no errors logged.
    /// </summary>
    [Fact]
    public void TheProjectilesFrontAndBackRaysEachCountATankOnce()
    {
        var front = Box("shell", 200, 0, 0);
        front.AddComponent<sphereray>();
        Tank("tank4", 200, 1.5f);
        Engine.Run(0.1f);
        Assert.Equal(1, sphereray.enemy3);
        Assert.Contains("counter 3 1", Debug.logs);
        // The first shell is destroyed and a frame run before tank5 exists, so only the second
        // shell can count it.
        Object.Destroy(front);
        Engine.Step();
        sphereray.countertank5 = 0;
        var back = Box("shell", 300, 0, 0);
        back.AddComponent<sphereray>();
        Box("tank5", 300, 0, -1.5f);
        Engine.Run(0.1f);
        Assert.Equal(1, sphereray.countertank5);
        Assert.Empty(Errors);
    }

    /// <summary>
    /// Four enemies 3 units from the hero in each direction raise firearea.counter to 4, and each
    /// has its collider and CharterScript disabled, plays death and hides bar children 0 and 4.
    /// Child 3 of the +x enemy is shown and hidden again within 2 s. The counter staying at 4 shows
    /// dead enemies are not counted twice.
    /// </summary>
    [Fact]
    public void EnemiesAroundTheHeroAreKilledOnceEach()
    {
        var hero = Obj("hero");
        hero.AddComponent<firearea>();
        hero.AddComponent<playerscript>();
        var enemies = new GameObject[4];
        var places = new[] { new Vector3(0, 0, 3), new Vector3(0, 0, -3), new Vector3(-3, 0, 0), new Vector3(3, 0, 0) };
        for (int i = 0; i < 4; i++)
        {
            enemies[i] = Box("enemy", places[i].x, 0, places[i].z, "enemy");
            enemies[i].AddComponent<Animation>();
            enemies[i].AddComponent<CharterScript>();
            // Five bar children give indices 0 to 4 for the assertions.
            for (int part = 0; part < 5; part++) Obj("bar" + part, parent: enemies[i].transform);
        }
        Engine.Run(0.1f);
        Assert.Equal(4, firearea.counter);
        foreach (var enemy in enemies)
        {
            Assert.False(enemy.GetComponent<BoxCollider>().enabled || enemy.GetComponent<CharterScript>().enabled);
            Assert.True(enemy.GetComponent<Animation>().IsPlaying("death"));
            Assert.False(enemy.transform.GetChild(0).gameObject.activeSelf || enemy.transform.GetChild(4).gameObject.activeSelf);
        }
        Assert.True(enemies[3].transform.GetChild(3).gameObject.activeSelf);
        Engine.Run(2f);
        Assert.False(enemies[3].transform.GetChild(3).gameObject.activeSelf);
        Assert.Equal(4, firearea.counter);
        Assert.Contains("sssssenemy", Debug.logs);
    }

    /// <summary>
    /// In level 7 the arrow faces the car, then the destination once counterarrowcar is 1, then
    /// enemy1 once firearea.counter is 1. In level 8 it faces tank1, then tank3 once
    /// playsript.enemycounter is 1.
    /// </summary>
    [Fact]
    public void TheArrowTurnsToTheObjectiveOfTheSceneAndProgress()
    {
        Load(7);
        var pod = Obj("arrow").AddComponent<TargetPod>();
        pod.car = Obj("car", 10, 0, 0);
        pod.destination = Obj("destination", 0, 0, 10);
        pod.enemy2 = Obj("enemy2", -10, 0, 0);
        pod.enemy1 = Obj("enemy1", 0, 0, -10);
        CollisionDetection.counterarrowcar = 0;
        firearea.counter = 0;
        Engine.Step();
        Assert.Equal(Vector3.right, pod.transform.forward);
        CollisionDetection.counterarrowcar = 1;
        Engine.Step();
        Assert.Equal(Vector3.forward, pod.transform.forward);
        firearea.counter = 1;
        Engine.Step();
        Assert.Equal(Vector3.back, pod.transform.forward);
        Load(8);
        pod = Obj("arrow").AddComponent<TargetPod>();
        pod.tank1 = Obj("tank1", 10, 0, 0);
        pod.tank3 = Obj("tank3", -10, 0, 0);
        CollisionDetection.counterarrowtank = 0;
        playsript.enemycounter = 0;
        Engine.Step();
        Assert.Equal(Vector3.right, pod.transform.forward);
        playsript.enemycounter = 1;
        Engine.Step();
        Assert.Equal(Vector3.left, pod.transform.forward);
    }
}
