/*
 * Exercises the Title scene against the stub server. It covers the settings fetched into
 * PlayerPrefs, the player hash made once and posted, the logo fade, the music and banner, a
 * promotion page driven by the settings' rate, the menu buttons, and the defaults used when the
 * server is down. Last returns the most recent recorded request whose path ends in the given file
 * name. It throws when there is none, so a bare call also asserts that the request was made.
 */
using System;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The Title scene (J1) and its Look button (J7).</summary>
public class TitleTests : GameTest
{
    static RecordedRequest Last(string file)
    {
        return StubServer.Requests.Last(r => r.Path.EndsWith("/" + file));
    }

    static NendAdBanner Banner() { return Find("NendAdBanner").GetComponent<NendAdBanner>(); }

    /// <summary>
    /// After one second every settings key exists, and the hash is sixteen digits posted with os
    /// android. By then the logo has faded to alpha 0 and been deactivated. A reload reuses the
    /// saved hash instead of making a new one.
    /// </summary>
    [Fact]
    public void TitleFetchesSettingsRegistersPlayerFadesLogoThenShowsBanner()
    {
        Scene("Title");
        UISprite logo = Find("TitleLogo").GetComponent<UISprite>();
        Engine.Seconds(1);

        string[] keys = { "adEnable", "BannerMode", "BannerPos", "IconadMode", "BigBannerMode", "WallMode", "Interstitialmode",
            "actadPackage", "actadRate", "reviewurl", "close_delay_time", "loadtime", "rectangledisp", "rectanglewaittime" };
        Assert.All(keys, k => Assert.True(PlayerPrefs.HasKey(k), k));
        Assert.Equal(("imobile", "imobile", 1.5f, 50), (PlayerPrefs.GetString("WallMode"), PlayerPrefs.GetString("Interstitialmode"),
            PlayerPrefs.GetFloat("close_delay_time"), PlayerPrefs.GetInt("rectangledisp")));

        string hash = PlayerPrefs.GetString("hash");
        Assert.Matches("^[0-9]{16}$", hash);
        RecordedRequest post = Last("clear_update.php");
        Assert.Equal((hash, "android"), (post.Form["myHash"], post.Form["os"]));

        Assert.False(logo.gameObject.activeSelf);
        Assert.Equal(0f, logo.color.a);
        Assert.Equal("タイトル", AudioController.Music);
        Assert.True(Banner().IsShown);

        Assert.Equal("YOUR_AID", Last("access_a.php").Query["aid"]);
        Assert.Equal(new[] { 720, 1, 1, 1280 }, Find("InstalCheck").GetComponent<WebViewObject>().Margins);
        PushNotificationObject push = Find("PushNotification").GetComponent<PushNotificationObject>();
        Assert.Equal((Production.Production, "com.Company.ProductName"), (push.production, push.InitializedWith));

        // Requests are cleared so that the second lookup can only match the post made by the
        // reload.
        StubServer.ClearRequests();
        Scene("Title");
        Assert.Equal(hash, PlayerPrefs.GetString("hash"));
        Assert.Equal(hash, Last("clear_update.php").Form["myHash"]);
    }

    // ActPackage.ViewStat is static: this is the only test that may see the promotion.
    [Fact]
    public void PromotionHoldsTheBannerUntilItsCloseButton()
    {
        // Copies the bundled settings into a unique temp file with the rate raised from 0 to 100,
        // and has the stub serve it.
        string file = Path.Combine(Path.GetTempPath(), "settings-" + Guid.NewGuid().ToString("N") + ".xml");
        File.WriteAllText(file, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "settings.xml"))
            .Replace("<actadrate>0</actadrate>", "<actadrate>100</actadrate>"));
        StubServer.SettingsFile = file;
        Scene("Title");
        Engine.Seconds(1);

        WebViewObject page = Find("ActPackage").GetComponent<WebViewObject>();
        Assert.True(page.Visible);
        Assert.Equal("http://app-server.example/buranyanko/adview.php", page.Url);
        // Throws if the page request was never recorded.
        Last("adview.php");
        Assert.False(Banner().IsShown);

        Assert.True(Program.Click("ActPackageClose"));
        Assert.True(Banner().IsShown);
        Assert.False(page.Visible);
        Assert.Null(Find("ActPackage"));
        File.Delete(file);
    }

    /// <summary>
    /// Start also writes Title into ScreenChange, while Make and Look leave it empty.
    /// </summary>
    [Theory]
    [InlineData("Start", "StageSelect", "Title")]
    [InlineData("Make", "Make", "")]
    [InlineData("Look", "Look", "")] // J7
    public void MenuButtonsLoadTheirSceneOnlyOnce(string button, string scene, string screenChange)
    {
        Scene("Title");
        // A second click in the same frame, before the load, does nothing.
        Engine.InFrame(() => { Program.Click(button); Program.Click(button == "Look" ? "Make" : "Look"); });
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
        Assert.Equal(screenChange, PlayerPrefs.GetString("ScreenChange"));
    }

    /// <summary>
    /// Volumes are set to 1 first, so the zeroes show that the saved off setting muted sound before
    /// any music started. They are restored at the end for later tests, since the audio state is
    /// static.
    /// </summary>
    [Fact]
    public void SavedSoundOffMutesBeforeAnyMusic()
    {
        AudioController.GetCategory("BGM").Volume = 1;
        AudioController.GetCategory("SE").Volume = 1;
        AudioController.Music = null;
        PlayerPrefs.SetString("SoundSwicth", "off");
        Scene("Title");
        Assert.Equal((0f, 0f, null), (AudioController.GetCategory("BGM").Volume, AudioController.GetCategory("SE").Volume, AudioController.Music));
        // Music still starts after a second, with both volumes at zero.
        Engine.Seconds(1);
        Assert.Equal("タイトル", AudioController.Music);
        AudioController.GetCategory("BGM").Volume = 1;
        AudioController.GetCategory("SE").Volume = 1;
    }

    /// <summary>
    /// Stopping the stub makes the fetch fail, and finally restarts it so later tests keep a
    /// server. Defaults then fill the ad keys, actadRate and close_delay_time, while loadtime stays
    /// unset.
    /// </summary>
    [Fact]
    public void SettingsDefaultsWhenTheServerIsDown()
    {
        StubServer.Stop();
        try { Scene("Title"); }
        finally { StubServer.Start(); }
        Assert.Equal(("adon", "nend", "adcrops", "goodad", "footer"), (PlayerPrefs.GetString("adEnable"), PlayerPrefs.GetString("BannerMode"),
            PlayerPrefs.GetString("WallMode"), PlayerPrefs.GetString("Interstitialmode"), PlayerPrefs.GetString("BannerPos")));
        // The default of -1 shows that actadRate was written as 0 rather than left missing.
        Assert.Equal((0, 1.2f), (PlayerPrefs.GetInt("actadRate", -1), PlayerPrefs.GetFloat("close_delay_time")));
        Assert.False(PlayerPrefs.HasKey("loadtime"));
    }
}
