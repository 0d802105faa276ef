/*
 * Checks the main menu, level selection and story selection by building each screen by hand,
 * clicking boxes or pressing keys, and asserting the loaded scene, panels, sounds and recorded ad
 * or Android calls. BuildMenu and BuildSelection store the component they create in a field for
 * the test to use. AssertExitDialog checks that the exit dialog and the main buttons are always
 * shown opposite each other.
 */
using UnityEngine;
using Xunit;

/// <summary>Main menu, level selection and story selection.</summary>
public class MenuTests : Scene
{
    private mainmenu menu;

    private void BuildMenu()
    {
        MainCamera();
        menu = Obj("menu").AddComponent<mainmenu>();
        menu.dialogexit = Hidden("dialogexit");
        menu.fb = Obj("fb");
        menu.play = Box("play", -2, 0, 10);
        menu.moreapps = Box("more", 0, 0, 10);
        menu.exit = Box("exit", 2, 0, 10);
        menu.yes = Box("yes", -1, -2, 10);
        menu.no = Box("no", 1, -2, 10);
        Engine.Step();
    }

    private void AssertExitDialog(bool open)
    {
        Assert.Equal(open, menu.dialogexit.activeSelf);
        // While the dialog is open, fb, play and moreapps are hidden, and the reverse when it is
        // closed.
        Assert.Equal(!open, menu.fb.activeSelf);
        Assert.Equal(!open, menu.play.activeSelf);
        Assert.Equal(!open, menu.moreapps.activeSelf);
    }

    [Fact]
    public void StartAsksForAdsAndPlayLoadsLevelSelection()
    {
        BuildMenu();
        // Starting the menu records exactly these five ad calls, in this order, and no others.
        Assert.Equal(new[] { "Chartboost.cacheInterstitial", "Chartboost.showInterstitial", "MobileAds.Initialize no-ads", "RequestBanner", "RequestInterstitial" }, Ads.calls);
        Click(menu.play);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Empty(Errors);
    }

    [Fact]
    public void MoreAppsByObjectOrNameAndFeedbackAskAdNetwork()
    {
        BuildMenu();
        Click(menu.moreapps);
        // Boxes named moreapps and feedback also work, so clicks are matched by object name as
        // well as by field.
        Click(Box("moreapps", 0, 2, 10));
        Click(Box("feedback", 0, 4, 10));
        Assert.Equal(new[] { "AdNetwork.moreAppsLink", "AdNetwork.moreAppsLink", "AdNetwork.SendFeedbackMail" }, Ads.calls.FindAll(c => c.StartsWith("AdNetwork")));
    }

    [Fact]
    public void ExitOpensTheDialogNoClosesItAndYesQuits()
    {
        BuildMenu();
        Click(menu.exit);
        AssertExitDialog(true);
        // The call list is cleared so that only what No triggers is seen: a single
        // RequestInterstitial.
        Ads.calls.Clear();
        Click(menu.no);
        AssertExitDialog(false);
        Assert.Equal(new[] { "RequestInterstitial" }, Ads.calls);
        Assert.False(Application.quitCalled);
        Click(menu.yes);
        Assert.True(Application.quitCalled);
    }

    [Fact]
    public void EscapeOpensTheExitDialogOnAndroidOnly()
    {
        BuildMenu();
        Key(KeyCode.Escape);
        AssertExitDialog(false);
        Application.platform = RuntimePlatform.Android;
        Key(KeyCode.Escape);
        AssertExitDialog(true);
        Assert.Contains("ShowInterstitial", Ads.calls);
    }

    [Fact]
    public void AClickOnNothingDoesNothing()
    {
        BuildMenu();
        // A screen point with no collider under it: nothing loads, the dialog stays shut and
        // nothing is logged.
        Input.Click(new Vector3(400, 470, 0));
        Engine.Step();
        Assert.Equal(0, Application.loadedLevel);
        AssertExitDialog(false);
        Assert.Empty(Debug.logs);
    }

    [Fact]
    public void MainButtonsPlayLoadsLevelSelection()
    {
        var buttons = Obj("buttons").AddComponent<MainButtons>();
        Engine.Step();
        buttons.Btn_Play();
        Engine.Step();
        Assert.Equal(2, Application.loadedLevel);
    }

    private LevelSelection selection;

    private void BuildSelection()
    {
        MainCamera();
        var go = Obj("LevelSelection");
        go.AddComponent<AudioSource>();
        selection = go.AddComponent<LevelSelection>();
        selection.loading = Hidden("loading");
        selection.bsound = new AudioClip("bsound");
        selection.levels = new GameObject[15];
        for (int i = 0; i < 15; i++)
        {
            selection.levels[i] = Obj("level" + i);
            selection.levels[i].AddComponent<UnityEngine.UI.Button>().enabled = false;
            // Each level gets a lock child; the selection shows it on locked levels and hides it
            // on open ones.
            Obj("lock", parent: selection.levels[i].transform);
        }
        Engine.Step();
    }

    [Fact]
    public void OpenLevelsAreUnlockedAndButtonsLoadTheirScenes()
    {
        PlayerPrefs.SetInt("LevelOpen", 3);
        BuildSelection();
        for (int i = 0; i < 15; i++)
        {
            // With LevelOpen 3, levels 0 to 2 have working buttons and hidden locks, and the rest
            // stay locked.
            Assert.Equal(i < 3, selection.levels[i].GetComponent<UnityEngine.UI.Button>().enabled);
            Assert.Equal(i >= 3, selection.levels[i].transform.GetChild(0).gameObject.activeSelf);
        }
        selection.button14();
        Assert.True(selection.loading.activeSelf);
        Engine.Step();
        // button14 loads scene 17 and button0 loads scene 3, so level i maps to scene i + 3.
        Assert.Equal(17, Application.loadedLevel);
        BuildSelection();
        selection.button0();
        Engine.Step();
        Assert.Equal(3, Application.loadedLevel);
        BuildSelection();
        selection.backbuttton();
        Engine.Step();
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void SavedLevelOpenOfZeroBecomesOneAndSixteenFifteen()
    {
        BuildSelection();
        // A saved LevelOpen of 0 (the unset default) is raised to 1, and 16 is lowered to 15; both
        // values are written back.
        Assert.Equal(1, PlayerPrefs.GetInt("LevelOpen"));
        PlayerPrefs.SetInt("LevelOpen", 16);
        BuildSelection();
        Assert.Equal(15, selection.levelOpen);
        Assert.Equal(15, PlayerPrefs.GetInt("LevelOpen"));
    }

    [Fact]
    public void AClickOnAnyColliderPlaysTheButtonSound()
    {
        BuildSelection();
        Input.Click(new Vector3(400, 240, 0));
        Engine.Step();
        // A click that hits nothing plays no sound, and a click on any collider plays bsound once.
        Assert.Empty(selection.GetComponent<AudioSource>().oneShots);
        Click(Box("anything", 0, 0, 5));
        Assert.Equal(new[] { selection.bsound }, selection.GetComponent<AudioSource>().oneShots);
    }

    [Fact]
    public void OnAndroidTheExitDialogIsCreatedAndEscapeGoesBackToTheMenu()
    {
        Load(5);
        BuildSelection();
        Key(KeyCode.Escape);
        // Off Android no Android calls are made and Escape stays on the level; on Android the exit
        // dialog is created and Escape loads scene 0.
        Assert.Empty(AndroidJavaObject.calls);
        Assert.Equal(5, Application.loadedLevel);
        Application.platform = RuntimePlatform.Android;
        Load(5);
        BuildSelection();
        Assert.Contains("com.unity.exitdialog.MainActivity.CreateExitDialog", AndroidJavaObject.calls);
        Key(KeyCode.Escape);
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void StoriesLoadTheirScenes()
    {
        // story1 loads scene 2, story2 scene 18 and story3 scene 19.
        foreach (var story in new[] { ("story1", 2), ("story2", 18), ("story3", 19) })
        {
            MainCamera();
            Obj("stories").AddComponent<lvlslct0>();
            var button = Box(story.Item1, 0, 0, 10);
            Engine.Step();
            Click(button);
            Assert.Equal(story.Item2, Application.loadedLevel);
        }
    }
}
