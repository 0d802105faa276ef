using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty engine and builds the few objects its scripts touch.</summary>
public abstract class Scene
{
    protected Scene() { Engine.Reset(); }

    protected static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, Transform parent = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent);
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    /// <summary>An object with a unit box collider.</summary>
    protected static GameObject Box(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
    {
        var go = Obj(name, x, y, z);
        go.AddComponent<BoxCollider>();
        go.tag = tag;
        return go;
    }

    /// <summary>An inactive object, as the scene holds dialogs and hidden buttons.</summary>
    protected static GameObject Hidden(string name) { var go = Obj(name); go.SetActive(false); return go; }

    /// <summary>Gives each unset GameObject field of a script a plain object of its name, hidden where asked.</summary>
    protected static void Fill(object script, System.Func<string, bool> hidden = null)
    {
        foreach (var field in script.GetType().GetFields())
            if (field.FieldType == typeof(GameObject) && field.GetValue(script) == null)
                field.SetValue(script, hidden != null && hidden(field.Name) ? Hidden(field.Name) : Obj(field.Name));
    }

    protected static GameObject MainCamera(float x = 0, float y = 0, float z = 0)
    {
        var cam = Obj("Main Camera", x, y, z);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        return cam;
    }

    /// <summary>Clicks where the main camera sees the object, and runs that frame.</summary>
    protected static void Click(GameObject target)
    {
        Input.Click(Camera.main.WorldToScreenPoint(target.transform.position));
        Engine.Step();
    }

    protected static void Key(KeyCode key) { Input.PressKey(key); Engine.Step(); }

    protected static Material Mat(GameObject go) { return go.GetComponent<Renderer>().material; }

    protected static GameObject WithRenderer(GameObject go) { go.AddComponent<MeshRenderer>(); return go; }

    protected static List<string> Errors { get { return Debug.errors; } }

    protected static void Load(int level) { Application.LoadLevel(level); Engine.Step(); }

    protected TimeController timer;
    protected GameDialogs dialogs;
    protected GameObject pauseButton;

    /// <summary>The level's main camera with its timer and dialogs, and the objects they use.</summary>
    protected GameObject LevelCamera()
    {
        var cam = MainCamera();
        dialogs = cam.AddComponent<GameDialogs>();
        dialogs.hero = Obj("radar hero");
        dialogs.hero.AddComponent<RadarSystem>();
        dialogs.kickbtn = Obj("kick");
        dialogs.punchbtn = Obj("punch");
        dialogs.joystickcontrols = Obj("joystickcontrols");
        // The dialogs and pads start hidden; Start finds the pause button itself.
        Fill(dialogs, name => name != "btn_Paused");
        dialogs.tmcash = Obj("cash").AddComponent<TextMesh>();
        pauseButton = Box("pause", 3, 2, 10);
        pauseButton.transform.SetParent(Obj("controllers").transform);
        timer = cam.AddComponent<TimeController>();
        timer.cam = cam.GetComponent<Camera>();
        timer.timeTM = Obj("time").AddComponent<TextMesh>();
        timer.buttonPaused = pauseButton;
        return cam;
    }
}
