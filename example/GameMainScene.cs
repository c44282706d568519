// The GameMain scene built in code for the example host (no scene files): Manager, UIManager, the zoom camera, the tutorial, the menu, the Clear and GameOver screens and the ads.
using UnityEngine;

namespace Host
{
    /// <summary>
    /// Builds the GameMain scene from code through Kit, adding the components the game's scripts
    /// use and setting the references between them, then hiding most panels with Kit.Hidden so they
    /// start inactive.
    /// </summary>
    public static class GameMainScene
    {
        public static void Build()
        {
            // Kit.Camera tags this camera MainCamera by default; its orthographic size of 8 is
            // larger than Kit's default of 6.4.
            Camera cam = Kit.Camera("ZoomCamera", null, 8f);
            cam.gameObject.AddComponent<tk2dCamera>();
            CameraSetting cs = cam.gameObject.AddComponent<CameraSetting>();
            // Manager, UIManager and TutoManager are linked both ways below; any link that is
            // skipped leaves that field null.
            Manager m = Kit.Obj("Manager").AddComponent<Manager>();
            UIManager ui = Kit.Obj("UIManager").AddComponent<UIManager>();
            TutoManager tuto = Kit.Obj("TutoManager").AddComponent<TutoManager>();
            m.UI = ui;
            m.CS = cs;
            m.Tuto = tuto;
            ui.M = m;
            ui.ZoomCamera = cam;

            // The play buttons
            GameObject hud = Kit.Obj("UI");
            Transform h = hud.transform;
            // Kit.Button has already added ui.GoBtnColliderOff to onClick, and the two Add calls
            // that follow append Manager.GameStart and then CameraSetting.SwipeOff, so the list
            // holds those three delegates in that order.
            ui.GoBtn = Kit.Button("GoBtn", h, ui, "GoBtnColliderOff").gameObject;
            ui.GoBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(m, "GameStart"));
            ui.GoBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(cs, "SwipeOff"));
            ui.StopBtn = Kit.Hidden(Kit.Button("StopBtn", h, ui, "StopBtnDown").gameObject);
            // Both speed buttons call SpeedChange without an argument, so nothing passed to the
            // handler tells them apart.
            ui.SpeedUpBtn = Kit.Hidden(Kit.Button("SpeedUpBtn", h, ui, "SpeedChange").gameObject);
            ui.SpeedDownBtn = Kit.Hidden(Kit.Button("SpeedDownBtn", h, ui, "SpeedChange").gameObject);
            ui.MenuBtn = Kit.Button("MenuBtn", h, ui, "MenuDisp").gameObject;
            // The zoom button targets the CameraSetting, not the UIManager, and is kept only in a
            // local so the tutorial can reference it.
            GameObject zoom = Kit.Button("ZoomBtn", h, cs, "ZoomBtnPush").gameObject;
            ui.StageName = Kit.Label("StageName", h, "STAGE ");
            ui.Stop = Kit.Obj("Stop");
            // StopClose is a child of Stop, so hiding Stop on the next line deactivates the close
            // button with it.
            Kit.Button("StopClose", ui.Stop.transform, ui, "StopClose");
            Kit.Hidden(ui.Stop);

            // The tutorial
            tuto.MenuBtn = ui.MenuBtn;
            tuto.ZoomBtn = zoom;
            tuto.GoBtn = ui.GoBtn;
            tuto.Tuto = Kit.Obj("Tuto");
            Transform t = tuto.Tuto.transform;
            tuto.TutoLabel = Kit.Label("TutoLabel", t);
            // Next and Back start inactive, while TutoClose stays active inside the hidden Tuto
            // object.
            tuto.NextBtn = Kit.Hidden(Kit.Button("NextBtn", t, tuto, "NextText").gameObject);
            tuto.BackBtn = Kit.Hidden(Kit.Button("BackBtn", t, tuto, "BackText").gameObject);
            Kit.Button("TutoClose", t, tuto, "CloseText");
            Kit.Hidden(tuto.Tuto);

            // The menu and the gimmick pages
            ui.Menu = Kit.Obj("Menu");
            ui.MenuFrame = Kit.Obj("MenuFrame", ui.Menu.transform);
            Transform f = ui.MenuFrame.transform;
            UIButton sound = Kit.Button("SoundBtn", f, ui, "SoundOnOff");
            ui.SoundBtn = sound.GetComponent<UISprite>();
            // This overrides the sprite Kit.Button set from the object name "SoundBtn", setting
            // both the shown sprite and the button's normal sprite to the same name.
            ui.SoundBtn.spriteName = sound.normalSprite = "ボタン(音)";
            Kit.Button("GimmicBtn", f, ui, "GimmicDisp");
            Kit.Button("ReportBtn", f, ui, "Report");
            Kit.Button("ReviewBtn", f, ui, "Review");
            // This menu has its own "MoreApp", with a 3D BoxCollider added next to Kit's
            // BoxCollider2D, which is why AdObjects.Build below runs with moreApp false.
            Kit.Button("MoreApp", f, ui, "OnMoreScene").gameObject.AddComponent<BoxCollider>();
            Kit.Button("SelectBtn", f, ui, "StageSelect");
            Kit.Button("TitleBtn", f, ui, "TitleScene");
            Kit.Button("MenuClose", ui.Menu.transform, ui, "MenuUnDisp");
            // GimmicFrame hangs under Menu, so deactivating Menu also deactivates the gimmick
            // pages.
            ui.GimmicFrame = Kit.Obj("GimmicFrame", ui.Menu.transform);
            Transform g = ui.GimmicFrame.transform;
            GameObject pages = Kit.Obj("GimmicGrid", g);
            ui.Child = pages.AddComponent<UICenterOnChild>();
            ui.Gimmic = new Transform[4];
            // Pages are numbered from 1: i = 0 gives the object "Gimmic1" with sprite name suffix
            // 1, up to "Gimmic4".
            for (int i = 0; i < ui.Gimmic.Length; i++) ui.Gimmic[i] = Kit.Sprite("Gimmic" + (i + 1), pages.transform, "ギミック説明" + (i + 1)).transform;
            // The arrow buttons pass their own names to ArrowBtnPush; the top arrow starts hidden
            // and the bottom one visible.
            ui.TopBtn = Kit.Hidden(Kit.Button("TopBtn", g, ui, "ArrowBtnPush", "TopBtn").gameObject);
            ui.BottomBtn = Kit.Button("BottomBtn", g, ui, "ArrowBtnPush", "BottomBtn").gameObject;
            Kit.Hidden(ui.GimmicFrame);
            Kit.Hidden(ui.Menu);

            // The Clear screen
            GameObject clearObj = Kit.Obj("Clear");
            Clear clear = clearObj.AddComponent<Clear>();
            Transform c = clearObj.transform;
            clear.Logo = Kit.Sprite("ClearLogo", c, "クリア");
            // Disabling the component keeps the logo object active, so Program.Show still finds it
            // and reports it as "(hidden)".
            clear.Logo.enabled = false;
            clear.LeftContents = Kit.Obj("ClearLeft", c);
            clear.Star = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                clear.Star[i] = Kit.Sprite("Star" + i, clear.LeftContents.transform, "星").gameObject;
                // Each star gets an empty "Efect" child, and the star is deactivated after that.
                Kit.Obj("Efect", clear.Star[i].transform);
                Kit.Hidden(clear.Star[i]);
            }
            clear.RightContents = Kit.Obj("ClearRight", c);
            Transform r = clear.RightContents.transform;
            Kit.Button("NextBtn", r, ui, "NextScene");
            Kit.Button("ClearSelectBtn", r, ui, "StageSelect");
            Kit.Button("ClearTitleBtn", r, ui, "TitleScene");
            // The share buttons pass their own names as the argument to their handlers.
            Kit.Button("LineBtn1", r, ui, "LinePush", "LineBtn1");
            Kit.Button("TweetBtn1", r, ui, "Tweeter", "TweetBtn1");
            Kit.Hidden(clear.RightContents);
            clear.UI = hud;
            clear.StageName = Kit.Label("ClearStageName", c, "STAGE ");
            clear.StageName.enabled = false;
            // Kit.Hidden returns the same object, so the UIManager and the Manager both refer to
            // the one inactive Clear screen.
            ui.Clear = m.Clear = Kit.Hidden(clearObj);

            // The GameOver screen (its cat and dog pictures must not take the stage's names Neko and Dog)
            GameObject overObj = Kit.Obj("GameOver");
            GameOver over = overObj.AddComponent<GameOver>();
            Transform o = overObj.transform;
            over.Logo = Kit.Sprite("OverLogo", o, "ゲームオーバー");
            over.Logo.enabled = false;
            over.LeftContents = Kit.Obj("OverLeft", o);
            over.Neko = Kit.Sprite("OverNeko", over.LeftContents.transform, "ミケ(ゲームオーバー)").gameObject;
            over.Dog = Kit.Sprite("OverDog", over.LeftContents.transform, "犬(ゲームオーバー)").gameObject;
            over.Pic = Kit.Sprite("OverPic", over.LeftContents.transform, "枠外(ゲームオーバー)").gameObject;
            over.RightContents = Kit.Obj("OverRight", o);
            Kit.Button("OverSelectBtn", over.RightContents.transform, ui, "StageSelect");
            Kit.Button("OverTitleBtn", over.RightContents.transform, ui, "TitleScene");
            Kit.Hidden(over.RightContents);
            over.UI = hud;
            over.StageName = Kit.Label("OverStageName", o, "STAGE ");
            over.StageName.enabled = false;
            // As with Clear, both managers share this one inactive GameOver object.
            ui.GameOver = m.GameOver = Kit.Hidden(overObj);

            // Ads
            ui.Rectangle = Kit.Obj("Rectangle");
            Kit.Button("RectangleClose", ui.Rectangle.transform, ui, "RectangleUnDisp");
            Kit.Hidden(ui.Rectangle);
            // The imobileFrame on "Result" gets the hidden Rectangle as its Frame.
            Kit.Obj("Result").AddComponent<imobileFrame>().Frame = ui.Rectangle;
            ui.RectangleBG = Kit.Hidden(Kit.Obj("RectangleBG"));
            // With banner and bigBanner both true, "BannerBase" is still created only once,
            // because AdObjects.Build creates it under a single condition that covers both.
            AdObjects.Build(icon: true, banner: true, bigBanner: true, moreApp: false);
        }
    }
}
