/*
 * Drives the Make scene through the host's click and tap helpers, then checks the editor's state
 * on sprites, colliders and objects. Most tests open the editor with Make, which loads the scene,
 * presses MakeBtn and a size button, and runs one frame so the grid exists. Place then selects a
 * palette button, taps a cell and confirms with SettingBtn. Cells are children of Frame named
 * Empty plus an index; a cell counts as shown when its renderer is enabled and as open when its
 * collider is. Palette buttons are read from MakeManager.Btn, where gray marks a button that
 * cannot be chosen right now.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The stage editor (J6): the Make scene's slots, grid sizes, placing rules, zoom.</summary>
public class MakeTests : GameTest
{
    /// <summary>
    /// Mid gray with full alpha; button colours are compared against it with exact equality.
    /// </summary>
    static readonly Color Gray = new Color(0.5f, 0.5f, 0.5f, 1);

    /// <summary>
    /// Returns the host's result, so tests can assert that a press was refused, as with a used-up
    /// item button.
    /// </summary>
    static bool Click(string name) { return Host.Program.Click(name); }
    /// <summary>
    /// A tap must succeed, so a missing or unclickable cell fails here rather than in a later
    /// assertion.
    /// </summary>
    static void Tap(int cell) { Assert.True(Host.Program.Tap("Empty" + cell)); }
    /// <summary>
    /// Transform.Find under Frame also reaches inactive children, which GameObject.Find would skip.
    /// </summary>
    static tk2dSprite Cell(int n) { return Find("Frame").transform.Find("Empty" + n).GetComponent<tk2dSprite>(); }
    static bool Shown(int n) { return Cell(n).renderer.enabled; }
    static bool Open(int n) { return Cell(n).collider2D.enabled; }
    static UISprite[] Btns { get { return Find("Manager").GetComponent<MakeManager>().Btn; } }

    static void Make(string size)
    {
        Scene("Make");
        Click("MakeBtn");
        Click(size);
        // The extra frame lets the grid for the chosen size appear before the test reads it.
        Engine.Frame();
    }

    static void Place(string item, int cell)
    {
        Click(item);
        Tap(cell);
        Click("SettingBtn");
    }

    /// <summary>
    /// Tapping with an item selected previews it on that cell, and tapping another cell moves the
    /// preview, resetting the first cell to the white sprite. SettingBtn commits the preview,
    /// CloseBtn drops an uncommitted one, and SaveBtn tears down the editor.
    /// </summary>
    [Fact]
    public void MakePreviewsSetsClosesAndSaves()
    {
        Make("S");
        Click("Btn2");
        // While an item is being placed, every palette button is locked: its collider is off and
        // it is gray.
        Assert.All(Btns, b => Assert.False(b.collider2D.enabled || b.color != Gray));
        Tap(10);
        Assert.True(Shown(10));
        Assert.Equal("Water", Cell(10).CurrentSprite);
        Tap(11);
        Assert.False(Shown(10));
        Assert.Equal("white", Cell(10).CurrentSprite);
        Assert.Equal("Water", Cell(11).CurrentSprite);

        Click("SettingBtn");
        Assert.Null(Find("SettingBtn"));
        Assert.Null(Find("CloseBtn"));
        Assert.All(Btns, b => Assert.True(b.collider2D.enabled && b.color == Color.white));

        // Powder is previewed at 12; closing drops only that preview and keeps the committed Water
        // at 11.
        Click("Btn4");
        Tap(12);
        Assert.Equal("Powder", Cell(12).CurrentSprite);
        Click("CloseBtn");
        Assert.False(Shown(12));
        Assert.True(Shown(11));

        // Saving needs one frame for Frame, ZoomCamera and UIList to go and for Edit and Logo to
        // return.
        Click("SaveBtn");
        Engine.Frame();
        Assert.Null(Find("Frame"));
        Assert.Null(Find("ZoomCamera"));
        Assert.Null(Find("UIList"));
        Assert.NotNull(Find("Edit"));
        Assert.NotNull(Find("Logo"));
    }

    /// <summary>
    /// Each case gives the cell count, the index of one cell that exists but is inactive, and the
    /// zoom factors seen from the start through each ZoomBtn press. For example, S reads 0.9, then
    /// 2, then 0.9 again.
    /// </summary>
    [Theory]
    [InlineData("S", 35, 28, new[] { 0.9f, 2f, 0.9f })]
    [InlineData("M", 70, 60, new[] { 0.63f, 1.34f, 2f, 0.63f })]
    [InlineData("L", 117, 104, new[] { 0.49f, 1.26f, 2f, 0.49f })]
    public void SizeBuildsItsGridAndZoomCycles(string size, int cells, int corner, float[] zooms)
    {
        Scene("Make");
        // Slot labels are zero-padded to three digits, so slot 10 shows 010.
        Assert.Equal(new[] { "001", "002", "010" },
            new[] { 1, 2, 10 }.Select(n => Find("MakeStage" + n).transform.Find("No").GetComponent<UILabel>().text));
        Assert.Null(Find("Stage"));
        Click("MakeBtn");
        Assert.NotNull(Find("Stage"));
        Click(size);
        Engine.Frame();

        Transform frame = Find("Frame").transform;
        // Only direct children of Frame named Empty are counted, active or not, so the inactive
        // cell is included.
        Assert.Equal(cells, frame.Cast<Transform>().Count(t => t.name.StartsWith("Empty")));
        Assert.NotNull(Find("Empty" + (cells - 1)));
        // The inactive cell is reached through its parent, because GameObject.Find skips it; the
        // cell just below it is active.
        Assert.False(frame.Find("Empty" + corner).gameObject.activeSelf);
        Assert.NotNull(Find("Empty" + (corner - 1)));
        Assert.Null(Find("Stage"));
        Assert.Null(Find("Edit"));
        Assert.NotNull(Find("UIList"));

        tk2dCamera cam = Find("ZoomCamera").GetComponent<tk2dCamera>();
        var seen = new System.Collections.Generic.List<float> { cam.ZoomFactor };
        // The loop starts at 1 because the first zoom is read before any press. The last expected
        // value equals the first, which proves the cycle wraps.
        for (int i = 1; i < zooms.Length; i++)
        {
            Click("ZoomBtn");
            seen.Add(cam.ZoomFactor);
        }
        Assert.Equal(zooms, seen);
    }

    /// <summary>
    /// Btn1 is refused after three placements and Btn8 after one, and each turns gray while the
    /// other buttons stay white. Deleting a placed item lets its button be pressed again.
    /// </summary>
    [Fact]
    public void CatCansAndPotAreLimited()
    {
        Make("S");
        foreach (int c in new[] { 0, 1, 2 }) Place("Btn1", c);
        Assert.False(Click("Btn1"));
        Assert.Equal(Gray, Btns[0].color);
        Place("Btn8", 6);
        Assert.False(Click("Btn8"));
        Assert.Equal(Gray, Btns[7].color);
        Assert.Equal(Color.white, Btns[1].color);

        // Tapping a placed item selects it, and DeleteItemBtn removes it.
        Tap(1);
        Click("DeleteItemBtn");
        Assert.False(Shown(1));
        Assert.True(Click("Btn1"));
        // CloseBtn leaves Btn1's placing mode before the next cell is tapped.
        Click("CloseBtn");
        Tap(6);
        Click("DeleteItemBtn");
        Assert.True(Click("Btn8"));
    }

    /// <summary>
    /// With a Btn1 item at 10, the Btn3 item is refused at 11 and at 9 but accepted at 13. Once it
    /// sits at 13, cells 6, 12, 20 and 13 are closed to the next item while 11 stays open. Deleting
    /// it reopens them.
    /// </summary>
    [Fact]
    public void ToyNeedsBlankNeighboursAndTakesThem()
    {
        Make("S");
        Place("Btn1", 10);
        Click("Btn3");
        Tap(11);
        Assert.False(Shown(11));
        Tap(13);
        Assert.Equal("Toy", Cell(13).CurrentSprite);
        Tap(9);
        Assert.False(Shown(9));
        Assert.True(Shown(13));
        Click("SettingBtn");

        Click("Btn4");
        Assert.All(new[] { 6, 12, 20, 13 }, n => Assert.False(Open(n)));
        Assert.True(Open(11));
        Click("CloseBtn");

        Tap(13);
        Click("DeleteItemBtn");
        Click("Btn4");
        Assert.All(new[] { 6, 12, 20, 13 }, n => Assert.True(Open(n)));
    }

    /// <summary>
    /// A Btn6 warp needs two confirmed cells. After the first, cell 0 is shown but locked, and
    /// SettingBtn stays without CloseBtn. The second, at 4, completes the pair and reopens 0.
    /// Deleting either end removes both, and warps offer no ReversalBtn.
    /// </summary>
    [Fact]
    public void WarpsArePlacedAndDeletedInPairs()
    {
        Make("S");
        Click("Btn6");
        Tap(0);
        Click("SettingBtn");
        Assert.True(Shown(0));
        Assert.False(Open(0));
        Assert.NotNull(Find("SettingBtn"));
        Assert.Null(Find("CloseBtn"));
        Tap(4);
        Click("SettingBtn");
        Assert.Equal("Warp", Cell(4).CurrentSprite);
        Assert.Null(Find("SettingBtn"));
        Assert.True(Open(0));

        Click("Btn6");
        Tap(20);
        Click("SettingBtn");
        Tap(30);
        Click("SettingBtn");

        Tap(4);
        Assert.Null(Find("ReversalBtn"));
        Click("DeleteItemBtn");
        Assert.False(Shown(0) || Shown(4));
        Assert.True(Shown(20) && Shown(30));
        Tap(20);
        Click("DeleteItemBtn");
        Assert.False(Shown(20) || Shown(30));
    }

    /// <summary>
    /// ReversalBtn mirrors Water and Dog by setting x scale to -1, while the board switches sprite
    /// instead of flipping. The Btn1 item offers delete only, and deleting a reversed item resets
    /// its scale to 1.
    /// </summary>
    [Fact]
    public void PlacedItemsOfferDeleteAndReverse()
    {
        Make("S");
        Place("Btn2", 0);
        Place("Btn5", 1);
        Place("Btn7", 2);
        Place("Btn1", 3);
        foreach (var (cell, scale, sprite) in new[] { (0, -1f, "Water"), (1, 1f, "Board_v"), (2, -1f, "Dog") })
        {
            Tap(cell);
            Assert.NotNull(Find("DeleteItemBtn"));
            Click("ReversalBtn");
            Assert.Equal((scale, sprite), (Cell(cell).transform.localScale.x, Cell(cell).CurrentSprite));
            Click("CloseBtn2");
            Assert.Null(Find("ReversalBtn"));
        }
        // A second reversal turns the board to Board_h, so each press toggles between the two
        // board sprites.
        Tap(1);
        Click("ReversalBtn");
        Assert.Equal("Board_h", Cell(1).CurrentSprite);
        Click("CloseBtn2");

        Tap(3);
        Assert.NotNull(Find("DeleteItemBtn"));
        Assert.Null(Find("ReversalBtn"));
        Click("CloseBtn2");

        Tap(0);
        Click("DeleteItemBtn");
        Assert.False(Shown(0));
        Assert.Equal(1f, Cell(0).transform.localScale.x);
    }

    /// <summary>
    /// RightBtn is pressed Slots−1 times to reach the last slot, where it disappears; LeftBtn is
    /// absent on the first slot.
    /// </summary>
    [Fact]
    public void ArrowsPageTheSlotsAndHideAtTheEnds()
    {
        Scene("Make");
        UICenterOnChild child = Find("Grid").GetComponent<UICenterOnChild>();
        Assert.Null(Find("LeftBtn"));
        for (int i = 0; i < Host.MakeScene.Slots - 1; i++) Click("RightBtn");
        Assert.Equal("MakeStage" + Host.MakeScene.Slots, child.centeredObject.name);
        Assert.Null(Find("RightBtn"));
        Click("LeftBtn");
        Assert.NotNull(Find("RightBtn"));
        // The loop starts at 1 because one LeftBtn press has already been made.
        for (int i = 1; i < Host.MakeScene.Slots - 1; i++) Click("LeftBtn");
        Assert.Equal("MakeStage1", child.centeredObject.name);
        Assert.Null(Find("LeftBtn"));
    }
}
