// The Make scene (stage editor) built in code for the example host (no scene files): slot list, size choice, item panel, grid camera; and its Resources prefabs.
using UnityEngine;

namespace Host
{
    /// <summary>
    /// Registers the Make scene's frame and cell assets and builds its scene; Register has to run
    /// before anything loads those asset names.
    /// </summary>
    public static class MakeScene
    {
        /// <summary>
        /// This count sets the size of the MakeStage array and the number of slots Build creates.
        /// </summary>
        public const int Slots = 10;

        /// <summary>The frames of the three sizes and the grid cell.</summary>
        public static void Register()
        {
            // The Neko offsets put the cat on the bottom-left cell of a 1.2-unit grid: for 7×5, x
            // = −(7−1)/2 × 1.2 = −3.6 and y = −(5−1)/2 × 1.2 = −2.4; 10×7 and 13×9 follow the same
            // way.
            Frame("GameFrame7_5", -3.6f, -2.4f);
            Frame("GameFrame10_7", -5.4f, -3.6f);
            Frame("GameFrame13_9", -7.2f, -4.8f);
            Resources.Register("Empty", () =>
            {
                tk2dSprite cell = Kit.Tk("Empty", null, "white", 0, 0, 1.2f, 1.2f);
                // The cell's renderer is off, but its 1.2×1.2 BoxCollider2D still gives the
                // invisible cell a hit area.
                cell.renderer.enabled = false;
                cell.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(1.2f, 1.2f);
                cell.gameObject.AddComponent<Empty>();
                return cell.gameObject;
            });
        }

        // MakeCameraSetting finds "Neko" and follows it when zoomed: the cat stands on the start cell (bottom left).
        static void Frame(string name, float x, float y)
        {
            // The factory builds a new frame object each time the name is loaded.
            Resources.Register(name, () =>
            {
                GameObject frame = Kit.Obj(name);
                Kit.Obj("Neko", frame.transform, x, y);
                return frame;
            });
        }

        public static void Build()
        {
            // The grid (around the origin) is shown by the zoom camera; the UI lies far off, under its own camera.
            Kit.Camera("UI Camera", null).transform.position = new Vector3(100, 0, 0);
            Transform ui = Kit.Obj("UI Root", null, 100, 0).transform;
            MakeManager mm = Kit.Obj("Manager").AddComponent<MakeManager>();

            // This camera is not tagged MainCamera; depth 1 puts it ahead of the UI camera, and
            // Program.Tap tries cameras in descending depth. It starts inactive.
            Camera zoom = Kit.Camera("ZoomCamera", null, 6.4f, false);
            zoom.depth = 1;
            zoom.gameObject.AddComponent<tk2dCamera>();
            mm.CS = zoom.gameObject.AddComponent<MakeCameraSetting>();
            mm.ZoomCamera = Kit.Hidden(zoom.gameObject);

            mm.Logo = Kit.Sprite("Logo", ui, "Logo").gameObject;
            mm.ReturnBtn = Kit.Button("ReturnBtn", ui, mm, "TitleScene").gameObject;

            mm.Edit = Kit.Obj("Edit", ui);
            mm.Delete = Kit.Hidden(Kit.Obj("Delete", ui));
            mm.Child = Kit.Obj("Grid", mm.Edit.transform).AddComponent<UICenterOnChild>();
            mm.MakeStage = new Transform[Slots];
            for (int n = 1; n <= Slots; n++)
            {
                // Slots sit 6 units apart in the grid: MakeStage1 at x 0, MakeStage10 at x 54.
                // Each slot's buttons call methods on that slot.
                MakeStage slot = Kit.Obj("MakeStage" + n, mm.Child.transform, (n - 1) * 6, 0).AddComponent<MakeStage>();
                Kit.Label("No", slot.transform);
                Kit.Button("MakeBtn", slot.transform, slot, "MakeBtnPush");
                Kit.Button("EditBtn", slot.transform, slot, "EditBtnPush");
                Kit.Button("DeleteBtn", slot.transform, slot, "DeleteBtnPush");
                // Every slot shares the same inactive Delete panel.
                slot.Delete = mm.Delete;
                mm.MakeStage[n - 1] = slot.transform;
            }
            mm.RightBtn = Kit.Button("RightBtn", mm.Edit.transform, mm, "ArrowBtnPush", "RightBtn").gameObject;
            mm.LeftBtn = Kit.Hidden(Kit.Button("LeftBtn", mm.Edit.transform, mm, "ArrowBtnPush", "LeftBtn").gameObject);

            mm.Stage = Kit.Obj("Stage", ui);
            // The three size buttons are named S, M and L and pass that same letter to
            // ChoiceStage.
            foreach (string size in new[] { "S", "M", "L" }) Kit.Button(size, mm.Stage.transform, mm, "ChoiceStage", size);
            Kit.Hidden(mm.Stage);

            mm.UI = Kit.Obj("UI", ui);
            mm.SaveBtn = Kit.Button("SaveBtn", mm.UI.transform, mm, "SaveBtnPush").gameObject;
            mm.CloseBtn = Kit.Hidden(Kit.Button("CloseBtn", mm.UI.transform, mm, "ClosePush").gameObject);
            mm.CloseBtn2 = Kit.Hidden(Kit.Button("CloseBtn2", mm.UI.transform, mm, "ClosePush2").gameObject);
            mm.ReversalBtn = Kit.Hidden(Kit.Button("ReversalBtn", mm.UI.transform, mm, "ReversalPush").gameObject);
            mm.DeleteItemBtn = Kit.Hidden(Kit.Button("DeleteItemBtn", mm.UI.transform, mm, "DeletePush").gameObject);
            mm.SettingBtn = Kit.Hidden(Kit.Button("SettingBtn", mm.UI.transform, mm, "SettingPush").gameObject);
            // TestBtn is a plain sprite with no UIButton, so Program.Click reports it cannot be
            // clicked.
            mm.TestBtn = Kit.Sprite("TestBtn", mm.UI.transform, "TestBtn").gameObject;
            Kit.Button("ZoomBtn", mm.UI.transform, mm.CS, "ZoomBtnPush");
            Kit.Hidden(mm.UI);

            mm.UIList = Kit.Obj("UIList", ui);
            mm.Text = Kit.Sprite("Text", mm.UIList.transform, "テキスト");
            mm.Btn = new UISprite[9];
            for (int n = 1; n <= 9; n++)
            {
                string name = "Btn" + n;
                // Btn1 to Btn9 pass their own names to BtnPush; Btn[n − 1] keeps each one's
                // UISprite.
                mm.Btn[n - 1] = Kit.Button(name, mm.UIList.transform, mm, "BtnPush", name).GetComponent<UISprite>();
            }
            Kit.Hidden(mm.UIList);
        }
    }
}
