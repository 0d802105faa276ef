using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
    private mainmenu menu;
    private GameObject dialog, fb, play, moreapps, yes, no, exit, feedback;

    private void BuildMenu()
    {
        MainCamera();
        menu = Obj("menu").AddComponent<mainmenu>();
        menu.dialogexit = dialog = Hidden("dialogexit");
        menu.fb = fb = Obj("fb");
        menu.play = play = Box("play", -2, 0, 10);
        menu.moreapps = moreapps = Box("more", 0, 0, 10);
        menu.exit = exit = Box("exit", 2, 0, 10);
        feedback = Box("feedback", 0, 2, 10);
        menu.yes = yes = Box("yes", -1, -2, 10);
        menu.no = no = Box("no", 1, -2, 10);
        Engine.Step();
    }

    [Fact]
    public void StartAsksForAdsAndPlayLoadsLevelSelection()
    {
        BuildMenu();
        Assert.Equal(new[] { "Chartboost.cacheInterstitial", "Chartboost.showInterstitial", "MobileAds.Initialize no-ads", "RequestBanner", "RequestInterstitial" }, Ads.calls);
        Click(play);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Empty(Errors);
    }
}
