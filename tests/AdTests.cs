/*
 * Drives AdManager and the ad components through the PlayerPrefs modes they read, then checks what
 * each mode shows. Each test writes its prefs first and only then builds the "Ads" scene, either
 * through Load or directly. The shown state is read back three ways: NendAd.IsShown, the visible
 * views in IMobileSdkAdsUnityPlugin.Views, and the private web view of AdWebViewBanner reached by
 * reflection. The plugin registries and AndroidJavaObject.Calls are static and so outlive one
 * test, which is why the constructor empties them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Host;
using UnityEngine;
using Xunit;

// J8: AdManager and the ad components in a scene built by AdObjects, each mode driven from PlayerPrefs.
public class AdTests : GameTest
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this runs before every test. It registers the
    /// Ads scene, which holds a camera, the AdObjects set and a Result object whose imobileFrame
    /// points at the Rectangle object, and it clears one test's spots, views, observers and Java
    /// calls before the next test starts.
    /// </summary>
    public AdTests()
    {
        Scenes.Builders["Ads"] = () =>
        {
            Kit.Camera("Camera");
            AdObjects.Build(true, true, true);
            Kit.Obj("Result").AddComponent<imobileFrame>().Frame = Kit.Hidden(Kit.Obj("Rectangle"));
        };
        IMobileSdkAdsUnityPlugin.Registered.Clear();
        IMobileSdkAdsUnityPlugin.Views.Clear();
        IMobileSdkAdsUnityPlugin.Observers.Clear();
        AndroidJavaObject.Calls.Clear();
    }

    /// <summary>
    /// Writes one mode to the banner, big banner and icon keys, plus adEnable and the wall and
    /// interstitial modes, all before Scene("Ads"), so the new scene reads this test's values.
    /// Empty wall and interstitial strings are the defaults.
    /// </summary>
    static AdManager Load(string enable, string mode, string wall = "", string interstitial = "")
    {
        foreach (var key in new[] { "BannerMode", "BigBannerMode", "IconadMode" }) PlayerPrefs.SetString(key, mode);
        PlayerPrefs.SetString("adEnable", enable);
        PlayerPrefs.SetString("WallMode", wall);
        PlayerPrefs.SetString("Interstitialmode", interstitial);
        Scene("Ads");
        return Find("AdManager").GetComponent<AdManager>();
    }

    static bool Nend(string name) { return Find(name).GetComponent<NendAd>().IsShown; }
    /// <summary>
    /// Views that exist but are hidden count as not shown.
    /// </summary>
    static bool Imobile(string spot) { return IMobileSdkAdsUnityPlugin.Views.Values.Any(v => v.spot == spot && v.visible); }

    /// <summary>
    /// The AdWebViewBanner and AdWebViewBigBanner objects both carry an AdWebViewBanner component,
    /// so this one reflection read of webViewObjectBanner serves both.
    /// </summary>
    static WebViewObject Web(string name)
    {
        FieldInfo f = typeof(AdWebViewBanner).GetField("webViewObjectBanner", BindingFlags.Instance | BindingFlags.NonPublic);
        return (WebViewObject)f.GetValue(Find(name).GetComponent<AdWebViewBanner>());
    }

    /// <summary>
    /// Lists the visible i-mobile spots first, then every recorded Java call in order, so an SDK
    /// reached through Java shows up as its call string.
    /// </summary>
    static List<string> Shown() { return IMobileSdkAdsUnityPlugin.Views.Values.Where(v => v.visible).Select(v => v.spot).Concat(AndroidJavaObject.Calls).ToList(); }

    [Fact]
    public void AdsOff_NothingShowsAndMoreAppIsHidden()
    {
        AdManager ad = Load("adoff", "nend", "imobile", "imobile");
        ad.AdShowBanner();
        ad.AdShowBigBanner();
        ad.AdShowIcon();
        // OnApplicationPause(false) is the resume message that opens the interstitial when ads are
        // on. Here the only entry accepted afterwards is SPOT_BANNER, with no Java call.
        Find("AdManager").SendMessage("OnApplicationPause", false);

        Assert.Null(Find("MoreApp"));
        Assert.False(Nend("NendAdBanner") || Nend("AdNendBigBanner") || Nend("AdNendIcon"));
        Assert.False(Web("AdWebViewBanner").Visible || Web("AdWebViewBigBanner").Visible);
        Assert.Null(Find("webViewObjectIcon"));
        Assert.Equal(new[] { "SPOT_BANNER" }, Shown());
    }

    [Fact]
    public void NendMode_ShowsAndHidesTheNendAds()
    {
        AdManager ad = Load("adon", "nend");
        Assert.NotNull(Find("MoreApp"));
        Assert.Null(Find("imobileBanner"));
        Assert.Null(Find("AdWebViewBanner"));
        // Even with the interstitial mode left empty, the test expects SPOT_INTERSTITIAL to be the
        // one i-mobile spot registered in nend mode.
        Assert.Equal(new[] { "SPOT_INTERSTITIAL" }, IMobileSdkAdsUnityPlugin.Registered.Keys);

        ad.AdShowBanner();
        ad.AdShowBigBanner();
        ad.AdShowIcon();
        Assert.True(Nend("NendAdBanner") && Nend("AdNendBigBanner") && Nend("AdNendIcon"));
        ad.AdHideBanner();
        ad.AdHideBigBanner();
        ad.AdHideIcon();
        Assert.False(Nend("NendAdBanner") || Nend("AdNendBigBanner") || Nend("AdNendIcon"));
    }

    [Fact]
    public void ImobileMode_ShowsTheSpotsAndTellsResult()
    {
        AdManager ad = Load("adon", "imobile");
        Assert.Null(Find("NendAdBanner") ?? Find("AdNendBigBanner") ?? Find("AdNendIcon"));
        // The banner spot is visible as soon as the scene loads, while the big banner and the icon
        // wait for their show calls.
        Assert.True(Imobile("SPOT_BANNER"));
        Assert.False(Imobile("SPOT_BIGBANNER") || Imobile("SPOT_ICON"));

        ad.AdShowBigBanner();
        ad.AdShowIcon();
        Assert.True(Imobile("SPOT_BIGBANNER") && Imobile("SPOT_ICON"));
        Assert.NotNull(Find("Rectangle"));

        // Hiding and then reshowing the icon must reuse its view, so the number of recorded views
        // stays the same.
        int views = IMobileSdkAdsUnityPlugin.Views.Count;
        ad.AdHideIcon();
        Assert.False(Imobile("SPOT_ICON"));
        ad.AdShowIcon();
        Assert.True(Imobile("SPOT_ICON"));
        Assert.Equal(views, IMobileSdkAdsUnityPlugin.Views.Count);

        ad.AdHideBigBanner();
        // Removal of the big banner's view, observer and object is checked only after a frame has
        // passed.
        Engine.Frame();
        Assert.False(Imobile("SPOT_BIGBANNER"));
        Assert.DoesNotContain("imobileBigBanner", IMobileSdkAdsUnityPlugin.Observers);
        Assert.Null(Find("imobileBigBanner"));

        // A scene change removes the i-mobile icon by its own mode, whatever the banner's.
        PlayerPrefs.SetString("BannerMode", "nend");
        ad.SceanMove();
        Engine.Frame();
        Assert.False(Imobile("SPOT_ICON"));
        Assert.Null(Find("imobileIcon"));
        Assert.NotNull(Find("imobileBanner"));
    }

    [Theory]
    [InlineData("webview")]
    [InlineData("nend")]
    public void WebViewMode_PlacesThePagesOnTheirBases(string bannerMode)
    {
        // These are the values that FirstRun_MeasuresTheDisplayAndLaterRunsKeepIt stores for a
        // 720x1280 display at 320 dpi. The margins expected below depend on them.
        PlayerPrefs.SetString("Device", "Mobile");
        PlayerPrefs.SetInt("Dpi", 320);
        PlayerPrefs.SetFloat("DpiRatio", 0.5f);
        PlayerPrefs.SetFloat("WebDpiRatio", 2f);
        foreach (var key in new[] { "BannerMode", "BigBannerMode", "IconadMode" }) PlayerPrefs.SetString(key, "webview");
        PlayerPrefs.SetString("BannerMode", bannerMode);
        PlayerPrefs.SetString("adEnable", "adon");
        // The scene is loaded directly because Load would write one mode to all three keys and
        // overwrite the BannerMode set above.
        Application.LoadLevel("Ads");
        WebViewObject big = Web("AdWebViewBigBanner");
        Assert.Equal("http://ads.example/app/rectangle.php?aid=10131", big.Url);
        Assert.Equal(new[] { 60, 390, 60, 390 }, big.Margins);
        Engine.Frame();

        AdManager ad = Find("AdManager").GetComponent<AdManager>();
        if (bannerMode != "webview")
        {
            // The big banner follows BigBannerMode alone.
            Assert.Null(Find("AdWebViewBanner"));
            ad.AdShowBigBanner();
            Assert.True(Web("AdWebViewBigBanner").Visible);
            ad.AdHideBigBanner();
            Assert.False(Web("AdWebViewBigBanner").Visible);
            return;
        }
        WebViewObject banner = Web("AdWebViewBanner");
        WebViewObject icon = Find("webViewObjectIcon").GetComponent<WebViewObject>();
        // The banner address carries the device, os=android and the scene name as sean. The icon
        // address uses bkcolor, os=1, aid=0 and iconsize=80 for Mobile.
        Assert.Equal("http://ads.example/app/footer.php?aid=10131&device=Mobile&os=android&sean=Ads", banner.Url);
        Assert.Equal(new[] { 40, 1180, 40, 0 }, banner.Margins);
        Assert.Equal("http://ads.example/app/adview.php?bkcolor=000000&os=1&aid=0&device=Mobile&iconsize=80", icon.Url);
        Assert.Equal(new[] { 540, 20, 20, 1100 }, icon.Margins);
        Assert.Equal("webicon", Find("AdiconBase2").tag);

        Assert.False(banner.Visible || Web("AdWebViewBigBanner").Visible);
        // The banners are shown while the icon is hidden, then the reverse, which checks that each
        // call changes only its own view.
        ad.AdShowBanner();
        ad.AdShowBigBanner();
        ad.AdHideIcon();
        Assert.True(banner.Visible && Web("AdWebViewBigBanner").Visible);
        Assert.False(icon.Visible);
        ad.AdHideBanner();
        ad.AdHideBigBanner();
        ad.AdShowIcon();
        Assert.False(banner.Visible || Web("AdWebViewBigBanner").Visible);
        Assert.True(icon.Visible);

        // Shown again after iconDestory, the icon asks for the same address.
        Find("AdWebViewIcon").SendMessage("iconDestory");
        Engine.Frame();
        Find("AdWebViewIcon").GetComponent<AdWebViewIcon>().WebIconDisp("AdiconBase2");
        Assert.Equal(icon.Url, Find("webViewObjectIcon").GetComponent<WebViewObject>().Url);
    }

    [Fact]
    public void MissingBases_LeaveOutOnlyTheWebViewsPlacedOnThem()
    {
        foreach (var key in new[] { "BannerMode", "BigBannerMode", "IconadMode" }) PlayerPrefs.SetString(key, "webview");
        PlayerPrefs.SetString("adEnable", "adon");
        Engine.Build(() =>
        {
            Kit.Camera("Camera");
            // The icon base name given here matches no object in the scene.
            AdObjects.Build(true, false, true).TargetIconBaseName = "NoBase";
        });
        Engine.Frame();
        // No big banner Nend object and no icon web view are made, yet AdShowIcon still shows the
        // Nend icon.
        Assert.Null(Find("AdNendBigBanner"));
        Assert.Null(Find("webViewObjectIcon"));
        Find("AdManager").GetComponent<AdManager>().AdShowIcon();
        Assert.True(Nend("AdNendIcon"));

        // After Reset, a lone AdWebViewBanner with no BannerBase in the scene must take the
        // display call without throwing, and it creates no view object.
        Engine.Reset();
        AdWebViewBanner web = null;
        Engine.Build(() => web = Kit.Obj("AdWebViewBanner").AddComponent<AdWebViewBanner>());
        Assert.Null(Record.Exception(() => web.WebViewBannerDisp("BannerBase")));
        Assert.Null(Find("webViewObjectBanner"));
    }

    [Fact]
    public void RandIconMode_PicksEachOfItsThree()
    {
        var tags = new HashSet<string>();
        // Seeds 0 to 29 are tried, stopping once all three tags have been seen. Each pass resets
        // the engine and seeds Random, so the rand choice repeats from run to run.
        for (int seed = 0; seed < 30 && tags.Count < 3; seed++)
        {
            Engine.Reset();
            Random.InitState(seed);
            Load("adon", "rand");
            string tag = Find("AdiconBase2").tag;
            tags.Add(tag);
            Assert.Equal(tag == "webicon", Find("webViewObjectIcon") != null);
        }
        Assert.Equal(new[] { "Adicon2", "imobicon", "webicon" }, tags.OrderBy(t => t));
    }

    [Theory]
    [InlineData(320, 720, 1280, 320f, 0.5f, 2f, "Mobile")]
    [InlineData(213, 800, 1280, 213f, 1f, 1f, "Tablet")]
    public void FirstRun_MeasuresTheDisplayAndLaterRunsKeepIt(int dpi, int w, int h, float xdpi, float ratio, float webRatio, string device)
    {
        try
        {
            // Worked rows: 720x1280 at 320 dpi gives Dpi 320, DpiRatio 0.5, WebDpiRatio 2 and
            // Mobile, while 800x1280 at 213 gives 213, 1, 1 and Tablet.
            AndroidDevice.densityDpi = dpi;
            AndroidDevice.widthPixels = w;
            AndroidDevice.heightPixels = h;
            AndroidDevice.xdpi = AndroidDevice.ydpi = xdpi;
            Load("adon", "nend");
            // The second load sees 120 dpi and 1000 xdpi, but the prefs keep the first run's
            // values, so a later run does not measure again.
            AndroidDevice.densityDpi = 120;
            AndroidDevice.xdpi = AndroidDevice.ydpi = 1000;
            Engine.Reset();
            AdManager ad = Load("adon", "nend");
            Assert.Equal(dpi, PlayerPrefs.GetInt("Dpi"));
            Assert.Equal(ratio, PlayerPrefs.GetFloat("DpiRatio"));
            Assert.Equal(webRatio, PlayerPrefs.GetFloat("WebDpiRatio"));
            Assert.Equal(device, PlayerPrefs.GetString("Device"));

            // No debug labels are drawn until DebugMode is set.
            Engine.Frame();
            Assert.Empty(GUI.Labels);
            ad.DebugMode = true;
            Engine.Frame();
            Assert.Contains("Dpi == " + dpi, GUI.Labels);
            Assert.Contains("Device == " + device, GUI.Labels);
            Assert.Contains("bannermode == nend", GUI.Labels);
        }
        finally
        {
            // Puts the device back to 720x1280 at 320 dpi even when an assert fails, so later
            // tests do not inherit this row's display.
            AndroidDevice.densityDpi = 320;
            AndroidDevice.widthPixels = 720;
            AndroidDevice.heightPixels = 1280;
            AndroidDevice.xdpi = AndroidDevice.ydpi = 320;
        }
    }

    [Theory]
    [InlineData("imobile", "SPOT_INTERSTITIAL")]
    [InlineData("goodad", "jp.actkey.goodad.goodadunity.goodadon(android.app.Activity)")]
    [InlineData("other", null)]
    public void Resume_ShowsTheInterstitialOfItsMode(string mode, string expected)
    {
        Load("adon", "nend", interstitial: mode);
        // A pause alone shows nothing. On resume the mode decides what appears: the i-mobile spot,
        // the goodad Java call, or nothing for an unknown mode.
        Find("AdManager").SendMessage("OnApplicationPause", true);
        Assert.Empty(Shown());
        Find("AdManager").SendMessage("OnApplicationPause", false);
        Assert.Equal(expected == null ? new string[0] : new[] { expected }, Shown());
    }

    [Theory]
    [InlineData("imobile", "SPOT_WALL")]
    [InlineData("gamefeat", "jp.basicinc.gamefeat.android.sdk.controller.GameFeatAppController.show(android.app.Activity)")]
    [InlineData("adcrops", "com.app.supp.ixdara.AdcropsCustomizeDemoActivity.adcrops()")]
    [InlineData("appp", "com.amoad.amoadsdk.unity.WallPlugin.showWall(android.app.Activity)")]
    [InlineData("other", null)]
    public void MoreAppTap_OpensTheWallOfItsMode(string mode, string expected)
    {
        Load("adon", "nend", wall: mode);
        // SPOT_WALL is registered only in imobile wall mode. Tapping MoreApp then opens that
        // mode's wall, seen either as a visible spot or as a Java call string.
        Assert.Equal(mode == "imobile", IMobileSdkAdsUnityPlugin.Registered.ContainsKey("SPOT_WALL"));
        Program.Tap("MoreApp");
        Assert.Equal(expected == null ? new string[0] : new[] { expected }, Shown());
    }

    [Theory]
    [InlineData(typeof(ActAdWebViewIcon), "UrlAdWebViewIcon", "ActiconBase", "webViewObjectIcon")]
    [InlineData(typeof(ActAdWebViewbana), "UrlAdWebViewbana", "ActbanaBase", "webViewObjectbana")]
    public void ActAdComponents_ShowOneWebViewOnTheirBase(System.Type type, string urlField, string baseName, string view)
    {
        PlayerPrefs.SetFloat("DpiRatio", 0.5f);
        PlayerPrefs.SetString("Device", "Tablet");
        Component act = null;
        Engine.Build(() =>
        {
            Kit.Camera("Camera");
            Kit.Tk(baseName, null, baseName, -2, 0, 2, 1);
            act = Kit.Obj("Act").AddComponent(type);
            // The fields are set by reflection whether public or not, and an int going into an
            // enum-typed field is converted with Enum.ToObject.
            foreach (var (field, value) in new (string, object)[] { (urlField, "http://ads.example/app/adview.php"), ("AID", 7), ("automaticDisplay", true), ("os", 2) })
            {
                FieldInfo f = type.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                f.SetValue(act, f.FieldType.IsEnum ? System.Enum.ToObject(f.FieldType, value) : value);
            }
        });
        Engine.Frame();
        // With Tablet and DpiRatio 0.5 the address asks for iconsize=100, where the Mobile icon in
        // WebViewMode asked for 80. The os and aid values come from the fields set above.
        act.SendMessage("WebIconDisp");

        WebViewObject web = Find(view).GetComponent<WebViewObject>();
        Assert.Equal("http://ads.example/app/adview.php?bkcolor=000000&os=2&aid=7&device=Tablet&iconsize=100", web.Url);
        Assert.Equal(new[] { 60, 590, 460, 590 }, web.Margins);
        Assert.True(web.Visible);
        // iconDestory removes the view object within a frame, and a new WebIconDisp rebuilds it
        // with the same address.
        act.SendMessage("iconDestory");
        Engine.Frame();
        Assert.Null(Find(view));
        act.SendMessage("WebIconDisp");
        Assert.Equal(web.Url, Find(view).GetComponent<WebViewObject>().Url);
    }
}
