/*
 * Checks the stage list against saved PlayerPrefs. It covers which St buttons take clicks, the
 * star and label display, paging through the centred page, the two roles of the Back button, and
 * the ad rectangle shown after returning from the game. Tests that read paging or ads run two
 * frames after loading the scene before they assert.
 */
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The StageSelect scene (J2).</summary>
public class StageSelectTests : GameTest
{
    /// <summary>
    /// A stage counts as unlocked when its box collider is enabled.
    /// </summary>
    static bool Unlocked(int n) { return Find("St" + n).GetComponent<BoxCollider2D>().enabled; }

    static string Centred() { return Find("Grid").GetComponent<UICenterOnChild>().centeredObject.name; }

    /// <summary>
    /// With clears saved for 1, 2, 3 and 11, each cleared stage and the one after it unlock, giving
    /// 1–4, 11 and 12. ClearStar2 set to 2 lights two of the three stars. Picking stage 12 and then
    /// cat 2 saves StageNo, DisplaySize M and CatNo, and loads GameMain.
    /// </summary>
    [Fact]
    public void SavedClearsUnlockStagesAndACatStartsTheGame()
    {
        Scene("StageSelect");
        Assert.Equal(new[] { 1 }, Enumerable.Range(1, 30).Where(Unlocked));
        Assert.Equal(Color.white, Find("St1").transform.FindChild("Label").GetComponent<UILabel>().color);

        foreach (int n in new[] { 1, 2, 3, 11 }) PlayerPrefs.SetString("ClearStage" + n, "clear");
        PlayerPrefs.SetInt("ClearStar2", 2);
        Scene("StageSelect");
        Assert.Equal(new[] { 1, 2, 3, 4, 11, 12 }, Enumerable.Range(1, 30).Where(Unlocked));
        Transform st2 = Find("St2").transform;
        Assert.Equal(new[] { true, true, false }, Enumerable.Range(0, 3).Select(i => st2.FindChild("Star" + i).GetComponent<UISprite>().enabled));
        Assert.Equal(Color.white, st2.FindChild("Label").GetComponent<UILabel>().color);
        // Locked stages are told apart by a label colour other than white.
        Assert.NotEqual(Color.white, Find("St5").transform.FindChild("Label").GetComponent<UILabel>().color);

        Program.Click("St12");
        Program.Click("Cat2");
        Assert.Equal((12, "M", 2), (PlayerPrefs.GetInt("StageNo"), PlayerPrefs.GetString("DisplaySize"), PlayerPrefs.GetInt("CatNo")));
        Assert.Equal("GameMain", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ArrowsPageThroughAndTheLastStagePlayedReopensItsPage()
    {
        Scene("StageSelect");
        Engine.Frames(2);
        Assert.Null(Find("LeftBtn"));
        Program.Click("RightBtn");
        Assert.Equal("Page2", Centred());
        Assert.NotNull(Find("LeftBtn"));
        Program.Click("RightBtn");
        Assert.Equal("Page3", Centred());
        Assert.Null(Find("RightBtn"));
        Program.Click("LeftBtn");
        Program.Click("LeftBtn");
        Assert.Equal("Page1", Centred());
        Assert.Null(Find("LeftBtn"));
        Assert.NotNull(Find("RightBtn"));

        // A saved StageNo of 25 reopens on Page3, the last page, where RightBtn is hidden.
        PlayerPrefs.SetInt("StageNo", 25);
        Scene("StageSelect");
        Engine.Frames(2);
        Assert.Equal("Page3", Centred());
        Assert.Null(Find("RightBtn"));
        Program.Click("LeftBtn");
        Assert.Equal("Page2", Centred());
    }

    /// <summary>
    /// Back first closes an open cat picker and stays in the scene, then goes to Title. The second
    /// pass checks that the picker still closes after AdManager is destroyed.
    /// </summary>
    [Fact]
    public void BackClosesTheCatPickerElseGoesToTitle()
    {
        Scene("StageSelect");
        Program.Click("St1");
        Assert.NotNull(Find("Cat"));
        Program.Click("Back");
        Assert.Null(Find("Cat"));
        Assert.Equal("StageSelect", SceneManager.GetActiveScene().name);
        Program.Click("Back");
        Assert.Equal("Title", SceneManager.GetActiveScene().name);

        Scene("StageSelect");
        Object.Destroy(Find("AdManager"));
        Program.Click("St1");
        Assert.NotNull(Find("Cat"));
        Program.Click("Back");
        Assert.Null(Find("Cat"));
    }

    /// <summary>
    /// The rectangle appears only when ScreenChange is GameMain, not Title. Closing it hides the
    /// big banner and leaves the icon ad shown.
    /// </summary>
    [Fact]
    public void ComingBackFromTheGameShowsTheRectangleUntilClosed()
    {
        PlayerPrefs.SetString("adEnable", "adon");
        PlayerPrefs.SetString("BigBannerMode", "nend");
        PlayerPrefs.SetString("IconadMode", "nend");
        PlayerPrefs.SetInt("rectangledisp", 100);
        PlayerPrefs.SetString("ScreenChange", "Title");
        Scene("StageSelect");
        Engine.Frames(2);
        Assert.Null(Find("Rectangle"));

        PlayerPrefs.SetString("ScreenChange", "GameMain");
        Scene("StageSelect");
        Engine.Frames(2);
        NendAdBanner big = Find("AdNendBigBanner").GetComponent<NendAdBanner>();
        NendAdIcon icon = Find("AdNendIcon").GetComponent<NendAdIcon>();
        Assert.NotNull(Find("Rectangle"));
        Assert.True(big.IsShown);
        Program.Click("RectangleClose");
        Assert.Null(Find("Rectangle"));
        Assert.False(big.IsShown);
        Assert.True(icon.IsShown);
    }
}
