// The start: does the engine's part and no more. It builds each scene's objects as the game's
// scenes hold them, runs frames on the engine stand-in and plays as a player would: menu -> level
// selection -> level 1, until the level's time runs out.
using System;
using UnityEngine;

static GameObject Make(string name, float x = 0, float y = 0, float z = 0, bool active = true)
{
    var go = new GameObject(name);
    go.transform.position = new Vector3(x, y, z);
    go.SetActive(active);
    return go;
}

static GameObject Button(string name, float x, float y)
{
    var go = Make(name, x, y, 10);
    go.AddComponent<BoxCollider>();
    return go;
}

static GameObject MainCamera()
{
    var cam = Make("Main Camera");
    cam.tag = "MainCamera";
    cam.AddComponent<Camera>();
    return cam;
}

// Scene 0: the main menu.
Engine.Reset();
MainCamera();
var menu = Make("menu").AddComponent<mainmenu>();
menu.dialogexit = Make("dialogexit", active: false);
menu.fb = Make("fb");
menu.play = Button("play", 0, 0);
menu.moreapps = Button("moreapps", 3, 0);
menu.yes = Make("yes");
menu.no = Make("no");
Engine.Run(1f);
Console.WriteLine("scene " + Application.loadedLevel + ": main menu; ads asked: " + string.Join(", ", Ads.calls));
Input.Click(Camera.main.WorldToScreenPoint(menu.play.transform.position));
Engine.Step();
Console.WriteLine("clicked play -> scene " + Application.loadedLevel);

// Scene 2: level selection with its 15 level buttons, each with its lock icon as child 0.
MainCamera();
var selection = Make("LevelSelection");
selection.AddComponent<AudioSource>();
var levels = selection.AddComponent<LevelSelection>();
levels.loading = Make("loading", active: false);
levels.levels = new GameObject[15];
for (int i = 0; i < 15; i++)
{
    levels.levels[i] = Make("level" + (i + 1));
    levels.levels[i].AddComponent<UnityEngine.UI.Button>().enabled = false;
    Make("lock").transform.SetParent(levels.levels[i].transform);
}
Engine.Step();
Console.WriteLine("scene " + Application.loadedLevel + ": level selection, levels open: " + levels.levelOpen);
levels.button0();
Engine.Step();
Console.WriteLine("level 1 chosen -> scene " + Application.loadedLevel);

// Scene 3: the level's main camera with its timer and dialogs.
var camera = MainCamera();
var hero = Make("hero");
hero.AddComponent<RadarSystem>();
var timer = camera.AddComponent<TimeController>();
timer.cam = camera.GetComponent<Camera>();
timer.timeTM = Make("time").AddComponent<TextMesh>();
timer.buttonPaused = Button("pause", 3, 2);
var dialogs = camera.AddComponent<GameDialogs>();
dialogs.failed = Make("failed dialog", active: false);
dialogs.allBG = Make("allBG", active: false);
dialogs.hero = hero;
dialogs.kickbtn = Make("kick");
dialogs.punchbtn = Make("punch");
dialogs.tmcash = Make("cash").AddComponent<TextMesh>();
int seconds = 0;
while (!dialogs.failed.activeSelf && seconds < 1000)
{
    Engine.Run(1f);
    seconds++;
    if (seconds % 50 == 0 && !dialogs.failed.activeSelf) Console.WriteLine("t=" + seconds + "s timer shows " + timer.timeTM.text);
}
Console.WriteLine("t=" + seconds + "s timer shows " + timer.timeTM.text + "; dialog opened: " + (dialogs.failed.activeSelf ? "failed" : "none") + "; time scale " + Time.timeScale + "; errors logged: " + Debug.errors.Count);
