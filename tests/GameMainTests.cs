/*
 * Plays the GameMain scene with Program clicks and taps, moving time forward with Engine frames
 * and seconds. Open can lay out a stage, then stores StageNo and DisplaySize in PlayerPrefs, loads
 * the scene and runs one frame so the stage's Start has run. Go presses GO and sets a quick pace;
 * End runs until a Clear or GameOver object appears. Walking-rule tests use stage 7 at size S with
 * a list of things given as name, column, row, and they read the cat's grid cell back from its
 * local position. Results are checked through PlayerPrefs, found objects, sprite names and the
 * stub server's requests.
 */
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

/// <summary>The GameMain scene: playing a stage and its walking rules (J3), the menu and results (J4), sharing (J5).</summary>
public class GameMainTests : GameTest
{
    static Manager M { get { return Find("Manager").GetComponent<Manager>(); } }
    static Transform Neko { get { return Find("Neko").transform; } }
    /// <summary>
    /// Cells are 1.2 apart, with column 3 at x = 0 and row 2 at y = 0, and rows grow downward. For
    /// example, x = 1.2 gives column 4 and y = 2.4 gives row 0.
    /// </summary>
    static int Col { get { return Mathf.RoundToInt(Neko.localPosition.x / 1.2f + 3); } }
    static int Row { get { return Mathf.RoundToInt(2 - Neko.localPosition.y / 1.2f); } }
    static float Zoom { get { return Find("ZoomCamera").GetComponent<tk2dCamera>().ZoomFactor; } }
    static string Sprite(string name) { return Find(name).GetComponent<tk2dSprite>().CurrentSprite; }

    /// <summary>GameMain on stage n (laid out here when things are given), up to the stage's own Start.</summary>
    static Manager Open(int n, string size, string things = null)
    {
        // When things is null, the stage's own layout is used.
        if (things != null) Stages.Layout(n, size, things);
        PlayerPrefs.SetInt("StageNo", n);
        PlayerPrefs.SetString("DisplaySize", size);
        Scene("GameMain");
        Engine.Frame();
        return M;
    }

    /// <summary>GO, at a quick pace (Speed 0.2, pounce 0.3).</summary>
    static void Go()
    {
        Assert.True(Program.Click("GoBtn"));
        // The speeds are set after the click and override the manager's values. At 0.2, each frame
        // moves the cat 0.2, and a pounce moves it 0.3.
        M.Speed = 0.2f;
        M.BoostSpeed2 = 0.3f;
    }

    static string End()
    {
        // Waits up to 3000 and returns "walking" if neither end screen has appeared by then.
        Engine.RunUntil(() => Find("Clear") != null || Find("GameOver") != null, 3000);
        return Find("Clear") != null ? "Clear" : Find("GameOver") != null ? "GameOver" : "walking";
    }

    static string Walk(string things)
    {
        Open(7, "S", things);
        Go();
        return End();
    }

    [Fact]
    public void GoWalksTheCatToThePotAndTheClearIsSaved()
    {
        // CatNo 2 selects the Cat2 sprite. The stored ClearStar1 of 1 is raised to 3 by this
        // clear.
        PlayerPrefs.SetInt("CatNo", 2);
        PlayerPrefs.SetInt("ClearStar1", 1);
        Open(1, "S");
        Assert.Equal("待機", AudioController.Music);
        Assert.Equal("Cat2", Sprite("Neko"));
        // The stage 1 tutorial appears after the wait and must be closed before GO is accepted.
        Engine.Seconds(2);
        Assert.True(Program.Click("TutoClose"));
        Program.Tap("Water");
        Program.Click("ZoomBtn");
        Assert.True(Program.Click("GoBtn"));
        Assert.True(M.AnimeStart);
        Assert.Null(Find("GoBtn"));
        Assert.NotNull(Find("StopBtn"));
        Assert.Equal("Clear", End());
        Assert.Equal((3, 0), (Col, Row));
        // Uses Unity's == on Vector3, which compares approximately, to check that the camera is
        // back at its rest position.
        Assert.True(Find("ZoomCamera").transform.position == new Vector3(0, 1.45f, 0));
        Assert.Equal("clear", PlayerPrefs.GetString("ClearStage1"));
        Assert.Equal(3, PlayerPrefs.GetInt("ClearStar1"));
        Assert.NotNull(Find("RectangleBG"));
        Engine.Seconds(3);
        Assert.Equal(new[] { "星4", "星4", "星4" }, Enumerable.Range(0, 3).Select(i => Find("Star" + i).GetComponent<UISprite>().spriteName));
        Assert.NotNull(Find("NextBtn"));
        // A clear posts to clear_update.php with the cleared stage number, here 1.
        RecordedRequest post = StubServer.Requests.Single(r => r.Path.EndsWith("/clear_update.php"));
        Assert.Equal(("POST", "1"), (post.Method, post.Form["clearstage"]));
    }

    [Fact]
    public void TapsTurnWaterBoardAndDogBeforeGoOnly()
    {
        // Each tap on Water flips its x scale and its guide's between -1 and 1. A tap on Board
        // swaps v to h along with its guide sprite. Four taps on the dog cycle its facing from
        // down_left back round to down_left.
        Open(7, "S", "Neko 0 0; Water 1 2; Board_v 3 2; Dog_down_left 5 3");
        Program.Tap("Water");
        Assert.Equal((-1f, -1f), (Find("Water").transform.localScale.x, Find("Gide").transform.localScale.x));
        Program.Tap("Water");
        Assert.Equal((1f, 1f), (Find("Water").transform.localScale.x, Find("Gide").transform.localScale.x));
        Program.Tap("Board");
        Assert.Equal("Board_h", Sprite("Board"));
        Assert.Equal("ガイド(ダンボール横)", Find("Board").transform.FindChild("GideA").GetComponent<tk2dSprite>().CurrentSprite);
        tk2dSpriteAnimator dog = Find("Dog").GetComponent<tk2dSpriteAnimator>();
        foreach (string clip in new[] { "Dog_up_left", "Dog_up_right", "Dog_down_right", "Dog_down_left" })
        {
            Program.Tap("Dog");
            Assert.Equal(clip, dog.CurrentClipName);
        }
        // After GO, taps change nothing and the guides are removed.
        Go();
        Program.Tap("Water");
        Program.Tap("Board");
        Program.Tap("Dog");
        Assert.Equal(1f, Find("Water").transform.localScale.x);
        Assert.Equal("Board_h", Sprite("Board"));
        Assert.Equal("Dog_down_left", dog.CurrentClipName);
        Assert.Null(Find("Gide"));
        Assert.Null(Find("GideA"));
    }

    [Fact]
    public void StopFreezesTheWalkAndTheSpeedButtonTogglesItsPace()
    {
        Open(7, "S", "Neko 0 2; Pot 6 2");
        // At the default pace, one frame moves the cat 0.02.
        Program.Click("GoBtn");
        float x = Neko.localPosition.x;
        Engine.Frame();
        Assert.Equal(0.02f, Neko.localPosition.x - x, 4);
        // Stop freezes the walk by setting timeScale to 0; StopClose sets it back to 1 and closes
        // the panel.
        Program.Click("StopBtn");
        Assert.Equal(0f, Time.timeScale);
        x = Neko.localPosition.x;
        Engine.Frames(10);
        Assert.Equal(x, Neko.localPosition.x);
        Program.Click("StopClose");
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Find("Stop"));

        // Speed up multiplies both speeds by 1.5 (0.02 becomes 0.03, and 0.03 becomes 0.045), and
        // it swaps in the down button. Speed down restores both speeds and the up button.
        Program.Click("SpeedUpBtn");
        Assert.Equal(0.03f, M.Speed);
        Assert.Equal(0.045f, M.BoostSpeed2, 4);
        Assert.Null(Find("SpeedUpBtn"));
        x = Neko.localPosition.x;
        Engine.Frame();
        Assert.Equal(0.03f, Neko.localPosition.x - x, 4);
        Program.Click("SpeedDownBtn");
        Assert.Equal(0.02f, M.Speed);
        Assert.Equal(0.03f, M.BoostSpeed2, 4);
        Assert.NotNull(Find("SpeedUpBtn"));
    }

    /// <summary>
    /// Each size starts at its first zoom, and each press moves to the next one, wrapping back to
    /// the start: S goes 1, 2, 1.
    /// </summary>
    [Theory]
    [InlineData("S", new[] { 1f, 2f, 1f })]
    [InlineData("M", new[] { 0.67f, 1.34f, 2f, 0.67f })]
    [InlineData("L", new[] { 0.52f, 1.26f, 2f, 0.52f })]
    public void ZoomButtonCyclesTheZoomsOfTheSize(string size, float[] zooms)
    {
        Open(8, size, "Neko 0 0");
        Assert.Equal(zooms[0], Zoom);
        foreach (float zoom in zooms.Skip(1))
        {
            Program.Click("ZoomBtn");
            Assert.Equal(zoom, Zoom);
        }
    }

    [Fact]
    public void TutorialLinesPageWithNextAndBackAndCloseUnlocksTheButtons()
    {
        Open(1, "S");
        // Stage 1 uses the first set of tutorial lines; lines[4] is its last. While the tutorial
        // is open, GO is refused and Click returns false.
        string[] lines = Find("TutoManager").GetComponent<TutoManager>().TutoLine[0];
        Assert.False(Program.Click("GoBtn"));
        Engine.Seconds(2);
        Assert.Equal(lines[0], Find("TutoLabel").GetComponent<UILabel>().text);
        Assert.Null(Find("BackBtn"));
        // Next moves forward one line and is hidden on the last line. Back moves back one line and
        // is hidden on the first.
        for (int i = 1; i < lines.Length; i++) Program.Click("NextBtn");
        Assert.Equal(lines[4], Find("TutoLabel").GetComponent<UILabel>().text);
        Assert.Null(Find("NextBtn"));
        Program.Click("BackBtn");
        Assert.Equal(lines[3], Find("TutoLabel").GetComponent<UILabel>().text);
        Assert.NotNull(Find("NextBtn"));
        for (int i = 0; i < 3; i++) Program.Click("BackBtn");
        Assert.Null(Find("BackBtn"));
        Program.Click("TutoClose");
        Assert.Null(Find("Tuto"));
        Assert.True(Program.Click("GoBtn"));

        // Stages 7 and 21 show no tutorial even after 2.5 seconds, and GO works at once.
        foreach (int n in new[] { 7, 21 })
        {
            Open(n, n == 7 ? "S" : "L", n == 7 ? "Neko 0 0" : null);
            Engine.Seconds(2.5f);
            Assert.Null(Find("Tuto"));
            Assert.True(Program.Click("GoBtn"));
        }
    }

    [Fact]
    public void IdlePlayShowsTheRectangleAfterItsWait()
    {
        // With a wait of 1, idling before GO shows nothing. After GO, the rectangle is absent at
        // 0.9 seconds and present by 1.1 seconds.
        PlayerPrefs.SetInt("rectanglewaittime", 1);
        Open(7, "S", "Neko 0 2; Pot 6 2");
        Engine.Seconds(1.5f);
        Assert.Null(Find("Rectangle"));
        Program.Click("GoBtn");
        Engine.Seconds(0.9f);
        Assert.Null(Find("Rectangle"));
        Engine.Seconds(0.2f);
        Assert.NotNull(Find("Rectangle"));
        Program.Click("RectangleClose");
        Assert.Null(Find("Rectangle"));
    }

    // ---- walking rules ----

    [Fact]
    public void CatCansAreTakenUpToThreeAndTheBestCountIsKept()
    {
        // The path holds four cans, but the stars stop at 3. A later clear with only one can
        // leaves ClearStar7 at 3, so the best count is kept.
        Assert.Equal("Clear", Walk("Neko 0 2; Nekokan 1 2; Nekokan 2 2; Nekokan 3 2; Nekokan 4 2; Pot 5 2"));
        Assert.Null(Find("Nekokan"));
        Assert.Equal(3, PlayerPrefs.GetInt("ClearStar7"));
        Assert.Equal("Clear", Walk("Neko 0 2; Nekokan 1 2; Pot 2 2"));
        Assert.Equal(3, PlayerPrefs.GetInt("ClearStar7"));
    }

    /// <summary>
    /// Unflipped Water turns a cat walking right onto the downward path toward row 4; Water- turns
    /// it up toward row 0.
    /// </summary>
    [Theory]
    [InlineData("Water", 4)]
    [InlineData("Water-", 0)]
    public void WaterTurnsClockwiseOrAnticlockwiseByItsScale(string water, int potRow)
    {
        Assert.Equal("Clear", Walk("Neko 0 2; " + water + " 2 2; Pot 2 " + potRow));
    }

    [Fact]
    public void BoardLetsItsWayThroughUnderItsMaskAndTurnsTheCatBackOtherwise()
    {
        // A cat facing right from column 1 crosses Board_h at column 2 under HMask and clears on
        // the pot at column 4. The mask is removed afterwards.
        Open(7, "S", "Neko 1 2; Board_h 2 2; Pot 0 2; Pot 4 2");
        Go();
        Assert.True(Engine.RunUntil(() => Find("HMask") != null));
        Assert.Equal("Clear", End());
        Assert.Equal(4, Col);
        Assert.Null(Find("HMask"));

        // Water at (2,0) turns the cat down column 2, and it passes Board_v at (2,2) under VMask
        // to reach the pot at (2,4).
        Open(7, "S", "Neko 0 0; Water 2 0; Board_v 2 2; Pot 2 4");
        Go();
        Assert.True(Engine.RunUntil(() => Find("VMask") != null));
        Assert.Equal("Clear", End());
        Assert.Null(Find("VMask"));

        // Met from the side, Board_v turns the cat back, so it clears on the pot at column 0.
        Assert.Equal("Clear", Walk("Neko 1 2; Board_v 2 2; Pot 0 2; Pot 4 2"));
        Assert.Equal(0, Col);
    }

    [Theory]
    [InlineData("Warp1", "Warp2")]
    [InlineData("Warp4", "Warp3")]
    public void WarpSendsTheCatOutOfItsPairKeepingItsHeading(string into, string outOf)
    {
        // The cat enters the warp at (2,2), leaves its pair at (4,0) still heading right and
        // reaches the pot at (6,0). Only the exit warp's mask is left shown.
        Assert.Equal("Clear", Walk("Neko 0 2; " + into + " 2 2; " + outOf + " 4 0; Pot 6 0"));
        Assert.True(Find(outOf).transform.FindChild("Mask").gameObject.activeSelf);
        Assert.False(Find(into).transform.FindChild("Mask").gameObject.activeSelf);
    }

    /// <summary>
    /// The dog at (3,2) catches on its own cell and on the two neighbours it faces. up_left catches
    /// the row 1 cat at column 3; down_left lets the row 1 cat pass, then catches the row 2 cat at
    /// column 2; down_right catches it on the dog's own cell.
    /// </summary>
    [Theory]
    [InlineData("Dog_up_left", 1, 3)]
    [InlineData("Dog_down_left", 1, -1)]
    [InlineData("Dog_down_left", 2, 2)]
    [InlineData("Dog_down_right", 2, 3)]
    public void DogCatchesOnItsCellAndTheTwoItFacesOnly(string clip, int row, int caughtAt)
    {
        string end = Walk("Neko 0 " + row + "; " + clip + " 3 2; Pot 6 " + row);
        if (caughtAt < 0)
        {
            Assert.Equal("Clear", end);
            return;
        }
        Assert.Equal("GameOver", end);
        Assert.Equal(caughtAt, Col);
        // A dog game over shows DogEfect and OverNeko instead of OverPic.
        Assert.True(Find("DogEfect").renderer.enabled);
        Assert.Null(Find("OverPic"));
        Assert.NotNull(Find("OverNeko"));
    }

    [Fact]
    public void ToyDrawsTheCatAtThePounceSpeed()
    {
        // The toy at (2,1) pulls the cat up off row 2. Its first step upward is one pounce of 0.3,
        // and it ends on the pot at (2,0).
        Open(7, "S", "Neko 0 2; Toy 2 1; Pot 2 0");
        Go();
        Assert.True(Engine.RunUntil(() => Neko.localPosition.y > 0));
        Assert.Equal(0.3f, Neko.localPosition.y, 4);
        Assert.Equal("Clear", End());
        Assert.Equal((2, 0), (Col, Row));
    }

    [Fact]
    public void PowderWalksOverWaterToyAndPowderUntilAnotherGimmick()
    {
        // After the first Powder, the cat walks straight over the Water, the Toy and the second
        // Powder and takes the can at column 5, which is worth one star. The Water at column 6
        // then turns it down to the pot at (6,4).
        Assert.Equal("Clear", Walk("Neko 0 2; Powder 1 2; Water 2 2; Toy 3 1; Powder 4 2; Nekokan 5 2; Water 6 2; Pot 6 4"));
        Assert.Equal(1, PlayerPrefs.GetInt("ClearStar7"));
    }

    [Fact]
    public void TheCatWalksItsWayAndLeavingTheGridIsGameOverOut()
    {
        // Neko- faces left and walks from column 3 to the pot at column 1. A cat leaving at column
        // 7 gets the OverPic game over, not the cat or dog screens.
        Assert.Equal("Clear", Walk("Neko- 3 2; Pot 1 2"));
        Assert.Equal("GameOver", Walk("Neko 5 2"));
        Assert.Equal(7, Col);
        Assert.Null(Find("OverNeko"));
        Assert.Null(Find("OverDog"));
        Assert.NotNull(Find("OverPic"));
    }

    // ---- menu and results (J4), sharing (J5) ----

    [Fact]
    public void MenuShowsGimmickPagesReportAndReview()
    {
        // The stored reviewurl is the page that the Review button opens.
        PlayerPrefs.SetString("reviewurl", "http://app-server.example/review.html");
        Open(7, "S", "Neko 0 2");
        UICenterOnChild pages = Find("UIManager").GetComponent<UIManager>().Child;
        Program.Click("MenuBtn");
        Assert.NotNull(Find("MenuFrame"));
        // Without adEnable set, the menu has no MoreApp button.
        Assert.Null(Find("MoreApp"));
        Program.Click("ReportBtn");
        // The report opens a mailto link with a URL-escaped subject and ends with the version as
        // ver101.
        Assert.StartsWith("mailto:bugreport@app-server.example?subject=%E3", Application.lastOpenedURL);
        Assert.EndsWith("ver101", Application.lastOpenedURL);
        Program.Click("ReviewBtn");
        Assert.Equal("http://app-server.example/review.html", Application.lastOpenedURL);

        Program.Click("GimmicBtn");
        Assert.Null(Find("MenuFrame"));
        // Three presses of Bottom reach the last page, Gimmic4, where Bottom is hidden; Top moves
        // back one page. MenuClose returns to the menu and resets the pages to Gimmic1, and a
        // second MenuClose shuts the menu.
        for (int i = 0; i < 3; i++) Program.Click("BottomBtn");
        Assert.Equal("Gimmic4", pages.centeredObject.name);
        Assert.Null(Find("BottomBtn"));
        Program.Click("TopBtn");
        Assert.Equal("Gimmic3", pages.centeredObject.name);
        Assert.NotNull(Find("BottomBtn"));
        Program.Click("MenuClose");
        Assert.Equal("Gimmic1", pages.centeredObject.name);
        Assert.Null(Find("GimmicFrame"));
        Assert.NotNull(Find("MenuFrame"));
        Program.Click("GimmicBtn");
        Assert.Null(Find("TopBtn"));
        Assert.NotNull(Find("BottomBtn"));
        Program.Click("MenuClose");
        Program.Click("MenuClose");
        Assert.Null(Find("Menu"));
    }

    [Fact]
    public void SoundOffIsSavedAndAppliedOnTheNextLoad()
    {
        // Both volumes are set to 1 first, so the test can see the saved switch cut them on the
        // next load.
        AudioController.GetCategory("BGM").Volume = AudioController.GetCategory("SE").Volume = 1;
        Open(7, "S", "Neko 0 2");
        UISprite button = Find("UIManager").GetComponent<UIManager>().SoundBtn;
        Program.Click("MenuBtn");
        Program.Click("SoundBtn");
        // The preference key is spelled SoundSwicth, and the switch is stored under that name.
        Assert.Equal("off", PlayerPrefs.GetString("SoundSwicth"));
        Assert.Equal(("ボタン(無音)", "ボタン(無音)"), (button.spriteName, button.GetComponent<UIButton>().normalSprite));

        AudioController.GetCategory("BGM").Volume = AudioController.GetCategory("SE").Volume = 1;
        Open(7, "S");
        Assert.Equal((0f, 0f), (AudioController.GetCategory("BGM").Volume, AudioController.GetCategory("SE").Volume));
        Assert.Equal("ボタン(無音)", Find("UIManager").GetComponent<UIManager>().SoundBtn.spriteName);
        Program.Click("MenuBtn");
        Program.Click("SoundBtn");
        Assert.Equal("on", PlayerPrefs.GetString("SoundSwicth"));
        Assert.Equal((1f, 1f), (AudioController.GetCategory("BGM").Volume, AudioController.GetCategory("SE").Volume));
    }

    [Fact]
    public void MoreAppsReloadsTheStageAndOpensTheWall()
    {
        // adEnable set to adon puts MoreApp in the menu. Clicking it sets OnMoreScene to ok, and
        // on the next frame GameMain reloads, clears the flag, calls the wall through
        // AndroidJavaObject and leaves the menu closed.
        PlayerPrefs.SetString("adEnable", "adon");
        PlayerPrefs.SetString("WallMode", "adcrops");
        AndroidJavaObject.Calls.Clear();
        Open(7, "S", "Neko 0 2");
        Program.Click("MenuBtn");
        Assert.True(Program.Click("MoreApp"));
        Assert.Equal("ok", PlayerPrefs.GetString("OnMoreScene"));
        Engine.Frame();
        Assert.Equal("GameMain", Application.loadedLevelName);
        Assert.Equal("", PlayerPrefs.GetString("OnMoreScene"));
        Assert.Contains("com.app.supp.ixdara.AdcropsCustomizeDemoActivity.adcrops()", AndroidJavaObject.Calls);
        Assert.Null(Find("Menu"));
    }

    [Fact]
    public void NextStageChangesSizeAtElevenAndLeavesAfterThirty()
    {
        // After clearing stage 10 at size S, Next goes to stage 11 at size M, saves both values
        // and starts at M's first zoom. After stage 30, Next leaves for StageSelect and StageNo
        // stays 30.
        Open(10, "S");
        Go();
        End();
        Engine.Seconds(1);
        Program.Click("NextBtn");
        Engine.Frame();
        Assert.Equal((11, "M"), (M.StageNo, M.DisplaySize));
        Assert.Equal((11, "M"), (PlayerPrefs.GetInt("StageNo"), PlayerPrefs.GetString("DisplaySize")));
        Assert.Equal(0.67f, Zoom);

        Open(30, "L");
        Go();
        End();
        Engine.Seconds(1);
        Program.Click("NextBtn");
        Assert.Equal("StageSelect", Application.loadedLevelName);
        Assert.Equal(30, PlayerPrefs.GetInt("StageNo"));
    }

    [Fact]
    public void MenuLeavesForStageSelectOrTitle()
    {
        Open(7, "S", "Neko 0 2");
        Program.Click("MenuBtn");
        // Select loads StageSelect and records GameMain in ScreenChange. Title restores timeScale
        // to 1 even when the game was paused.
        Program.Click("SelectBtn");
        Assert.Equal(("StageSelect", "GameMain"), (Application.loadedLevelName, PlayerPrefs.GetString("ScreenChange")));
        Open(7, "S");
        Program.Click("MenuBtn");
        Time.timeScale = 0;
        Program.Click("TitleBtn");
        Assert.Equal(("Title", 1f), (Application.loadedLevelName, Time.timeScale));
    }

    [Fact]
    public void ClearScreenSharesTheResultOnLineAndTwitter()
    {
        // One can on stage 7 fills the share text with 7 and 1. The escaped text is appended to
        // each share page.
        Assert.Equal("Clear", Walk("Neko 0 2; Nekokan 1 2; Pot 2 2"));
        Engine.Seconds(2);
        string text = WWW.EscapeURL("ステージ7をクリア！ねこ缶1個ゲット");
        Program.Click("LineBtn1");
        Engine.Frame();
        Assert.Equal("http://line.me/R/msg/text/?" + text, Application.lastOpenedURL);
        Program.Click("TweetBtn1");
        Engine.Frame();
        Assert.Equal("https://twitter.com/intent/tweet?&text=" + text, Application.lastOpenedURL);
        // Each share first posts to its str2.php under this game's path, LINE before Twitter, with
        // com 1 and the stage number and can count.
        var posts = StubServer.Requests.Where(r => r.Path.EndsWith("/str2.php")).ToList();
        Assert.Equal(new[] { "/buranyanko/line/str2.php", "/buranyanko/twitter/str2.php" }, posts.Select(r => r.Path));
        Assert.All(posts, r => Assert.Equal(("1", "7", "1"), (r.Form["com"], r.Form["stage"], r.Form["point"])));
    }
}
