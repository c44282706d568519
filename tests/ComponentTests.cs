/*
 * Tests the frame-rate, collision-forwarding, UI and camera components on bare GameObjects,
 * stepping the engine frame by frame and checking what they record or where they move. Rec is the
 * shared receiver: each of its methods appends its own name through CallerMemberName, so an
 * expected list is just those names joined by commas. Contact gives an object at the origin a full
 * Enter, Stay and Exit sequence. Touch and T feed touches one frame at a time. Set writes private
 * fields by reflection, converting ints for enum fields.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using Host;
using D = CollisionBase.Dimension;
using K = CollisionBase.Type;

// J16 frame rate, J17 collision forwarding, J18 UI helpers: components the scenes carry.
public class ComponentTests : GameTest
{
    // Records the messages and event calls it gets.
    public class Rec : MonoBehaviour, ICollisionRecieve3D
    {
        public List<string> Got = new();
        void R([CallerMemberName] string n = "") { Got.Add(n); }
        void CollisonEnterReceiver(Collision c) => R();
        void CollisonStayReceiver(Collision c) => R();
        void CollisonExitReceiver(Collision c) => R();
        void TriggerEnterReceiver(Collider c) => R();
        void TriggerStayReceiver(Collider c) => R();
        void TriggerExitReceiver(Collider c) => R();
        void CollisonEnterReceiver2D(Collision2D c) => R();
        void CollisonStayReceiver2D(Collision2D c) => R();
        void CollisonExitReceiver2D(Collision2D c) => R();
        void TriggerEnterReceiver2D(Collider2D c) => R();
        void TriggerStayReceiver2D(Collider2D c) => R();
        void TriggerExitReceiver2D(Collider2D c) => R();
        public void OnCollisionEnterReciever(Collision c) => R();
        public void OnCollisionStayReciever(Collision c) => R();
        public void OnCollisionExitReciever(Collision c) => R();
        public void OnTriggerEnterReciever(Collider c) => R();
        public void OnTriggerStayReciever(Collider c) => R();
        public void OnTriggerExitReciever(Collider c) => R();
        public void Hit() => R();
        public void Miss() => R();
    }

    // Forwards 2D contacts to the ICollisionRecieve2D handlers of its object.
    public class Forward2D : MonoBehaviour
    {
        /// <summary>
        /// ExecuteEvents.Execute calls the function on each component of this object that
        /// implements ICollisionRecieve2D. The event data is null, and every lambda ignores it.
        /// </summary>
        void Go(ExecuteEvents.EventFunction<ICollisionRecieve2D> f) { ExecuteEvents.Execute(gameObject, null, f); }
        void OnCollisionEnter2D(Collision2D c) { Go((h, _) => h.OnCollisionEnterReciever(c)); }
        void OnCollisionStay2D(Collision2D c) { Go((h, _) => h.OnCollisionStayReciever(c)); }
        void OnCollisionExit2D(Collision2D c) { Go((h, _) => h.OnCollisionExitReciever(c)); }
    }

    // A UI system's clock.
    public class UiClock : MonoBehaviour
    {
        /// <summary>
        /// Disabling this component stops the per-frame Update, so the test can call it by hand.
        /// </summary>
        void Update() { tk2dUITime.Update(); }
    }

    static void Set(object target, string field, object value)
    {
        FieldInfo f = target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        // For example, Set(ce, "判定タイプ", 1) stores the enum member whose value is 1.
        f.SetValue(target, f.FieldType.IsEnum ? System.Enum.ToObject(f.FieldType, value) : value);
    }

    static void Touch(params Touch[] touches)
    {
        // A call with no arguments passes an empty array, so the next frame sees no touches and
        // the gesture ends.
        Input.SetTouches(touches);
        Engine.Frame();
    }

    static void At(Vector3 expected, GameObject go)
    {
        // Positions count as equal within 1e-4, which absorbs float rounding in the camera math.
        Assert.True(Vector3.Distance(expected, go.transform.position) < 1e-4f);
    }

    static Touch T(TouchPhase phase, float x, float y, float dx = 0, float dy = 0) =>
        new Touch { phase = phase, position = new Vector2(x, y), deltaPosition = new Vector2(dx, dy) };

    // Overlap for two frames (Enter, Stay), then move apart (Exit).
    static void Contact(GameObject a, bool is2D, bool trigger)
    {
        // Both objects start at the origin with the same collider kind and trigger flag, so they
        // overlap at once. Moving b to x=10 separates them for the Exit frame.
        var b = new GameObject("Other");
        foreach (var go in new[] { a, b })
            if (is2D) go.AddComponent<BoxCollider2D>().isTrigger = trigger;
            else go.AddComponent<BoxCollider>().isTrigger = trigger;
        Engine.Frames(2);
        b.transform.position = new Vector3(10, 0, 0);
        Engine.Frame();
    }

    [Theory]
    [InlineData(Fps.FpsType.Fps60, 1, 60)]
    [InlineData(Fps.FpsType.Fps30, 2, 30)]
    [InlineData(Fps.FpsType.Custtom, 0, 45)]
    public void FpsSetsModeAndShowsAverage(Fps.FpsType type, int vSync, int gameFps)
    {
        var fps = new GameObject("Fps").AddComponent<Fps>();
        var label = new GameObject("Label").AddComponent<UILabel>();
        fps.fpstype = type;
        fps.game_fps = 45;
        fps.fpsdraw = new Fps.FpsDraw { FpsDrawFlag = true, fps_label = label };
        Engine.Frame();
        // Fps60 gives vSyncCount 1, Fps30 gives 2, and Custtom gives 0 with targetFrameRate set to
        // game_fps 45. The other two modes leave it at -1.
        Assert.Equal(vSync, QualitySettings.vSyncCount);
        Assert.Equal(gameFps, Fps.GameFps);
        Assert.Equal(type == Fps.FpsType.Custtom ? 45 : -1, Application.targetFrameRate);
        // The label stays empty on the first frame and shows the average only after about two
        // seconds, with two decimals, as in FPS: 30.00.
        Assert.Equal("", label.text);
        Engine.Seconds(2.1f);
        Assert.Equal("FPS: " + gameFps + ".00", label.text);
        fps.fpsdraw.FpsDrawFlag = false;
        Engine.Frame();
        Assert.False(label.enabled);
    }

    [Theory]
    [InlineData(D.Unity3D, K.コリジョン, 5, false, false, "CollisonEnterReceiver,CollisonExitReceiver")]
    [InlineData(D.Unity3D, K.トリガー, 2, false, true, "TriggerStayReceiver")]
    [InlineData(D.Unity2D, K.コリジョン, 7, true, false, "CollisonEnterReceiver2D,CollisonStayReceiver2D,CollisonExitReceiver2D")]
    [InlineData(D.Unity2D, K.トリガー, 4, true, true, "TriggerExitReceiver2D")]
    [InlineData(D.Unity3D, K.コリジョン, 7, true, false, "")]
    [InlineData(D.Unity3D, K.トリガー, 7, false, false, "")]
    [InlineData(D.Unity2D, K.None, 7, true, true, "")]
    public void CollisionBaseForwardsOnlyChosenContacts(D dim, K kind, int phases, bool is2D, bool trigger, string expected)
    {
        var target = new GameObject("Target").AddComponent<Rec>();
        var a = new GameObject("Body");
        var cb = a.AddComponent<CollisionBase>();
        cb.衝突検出次元 = dim;
        cb.衝突種類 = kind;
        // The expected lists treat phases as bit flags, 1 Enter, 2 Stay and 4 Exit, so 5 gives
        // Enter and Exit. A 3D setting ignores a 2D contact, a トリガー setting ignores a non-trigger
        // contact, and K.None forwards nothing.
        cb.衝突検出 = (CollisionBase.CollideType)phases;
        cb.衝突送信先オブジェクト = target.transform;
        Contact(a, is2D, trigger);
        Assert.Equal(expected, string.Join(",", target.Got));
    }

    [Theory]
    [InlineData(true, 1, 5, false, "OnCollisionEnterReciever,OnCollisionExitReciever")]
    [InlineData(false, 2, 2, true, "OnTriggerStayReciever")]
    [InlineData(true, 2, 7, false, "")]
    [InlineData(false, 1, 0, false, "")]
    public void ChildExecute3DForwardsChosenKindAndPhase(bool toParent, int kind, int phases, bool trigger, string expected)
    {
        // Kind 1 forwards collisions and kind 2 triggers, with the same phase flags, so 0 forwards
        // nothing. Calls land on the parent when one is set and otherwise on the child, never on
        // both.
        var parent = new GameObject("Parent").AddComponent<Rec>();
        var child = new GameObject("Child");
        var self = child.AddComponent<Rec>();
        var ce = child.AddComponent<ChildExecute3D>();
        ce.parent = toParent ? parent.gameObject : null;
        Set(ce, "判定タイプ", kind);
        Set(ce, "トリガータイプ", phases);
        Contact(child, false, trigger);
        Assert.Equal(expected, string.Join(",", (toParent ? parent : self).Got));
        Assert.Empty((toParent ? self : parent).Got);
    }

    [Fact]
    public void ExecuteReciever3DTestLogsEachCallWithOtherName()
    {
        var logs = new List<string>();
        // The callback keeps only the message, and it is removed in finally so the static event
        // does not keep it after a failure.
        Application.LogCallback log = (m, _, _) => logs.Add(m);
        var a = new GameObject("Body");
        a.AddComponent<Forward2D>();
        a.AddComponent<ExecuteReciever3DTest>();
        Application.logMessageReceived += log;
        try { Contact(a, true, false); }
        finally { Application.logMessageReceived -= log; }
        Assert.Equal(new[] { "OnCollisionEnterReciever--->Other", "OnCollisionStayReciever--->Other", "OnCollisionExitReciever--->Other" }, logs);
    }

    [Fact]
    public void RepeatButtonFiresFirstEntryWhileHeldEvenPaused()
    {
        var rec = new GameObject("Rec").AddComponent<Rec>();
        var button = new GameObject("Plus");
        var trigger = button.AddComponent<UIEventTrigger>();
        trigger.onPress.Add(new EventDelegate(rec, "Hit"));
        trigger.onPress.Add(new EventDelegate(rec, "Miss"));
        button.AddComponent<RepeatButton>();
        Engine.Frame();
        // The repeat keeps firing with Time.timeScale 0: nothing in the first 10 frames, four
        // calls by frame 65, and none after release. Only Hit runs, so of the two onPress entries
        // only the first is called.
        Time.timeScale = 0;
        button.SendMessage("OnPress", true);
        Engine.Frames(10);
        Assert.Empty(rec.Got);
        Engine.Frames(55);
        Assert.Equal(new[] { "Hit", "Hit", "Hit", "Hit" }, rec.Got);
        button.SendMessage("OnPress", false);
        Engine.Frames(60);
        Assert.Equal(4, rec.Got.Count);
    }

    [Fact]
    public void UIButtonActiveShowsAndHidesItsArgument()
    {
        var panel = new GameObject("Panel");
        var active = new GameObject("Ui").AddComponent<UIButtonActive>();
        Kit.Button("Close", null, active, "InActive", panel);
        Kit.Button("Open", null, active, "Active", panel);
        Program.Click("Close");
        Assert.False(panel.activeSelf);
        Program.Click("Open");
        Assert.True(panel.activeSelf);
    }

    [Fact]
    public void UILabelSetTextFormatsWhenGivenAFormat()
    {
        var label = new GameObject("Label").AddComponent<UILabel>();
        // D6 pads 1234 to 001234. With no format, or a null one, plain ToString is used, so 0.5f
        // gives 0.5.
        label.SetText(1234, "D6");
        Assert.Equal("001234", label.text);
        label.SetText(1234);
        Assert.Equal("1234", label.text);
        label.SetText(2.5m, "0.00");
        Assert.Equal("2.50", label.text);
        label.SetText(0.5f, null);
        Assert.Equal("0.5", label.text);
    }

    [Fact]
    public void SortingLayerSetsEveryRenderer()
    {
        GameObject go = null;
        SortingLayer sl = null;
        Engine.Build(() =>
        {
            go = new GameObject("Art");
            sl = go.AddComponent<SortingLayer>();
            go.AddComponent<MeshRenderer>();
            Set(sl, "layerName", "UI");
            Set(sl, "orderInLayer", 5);
        });
        Renderer[] all = go.GetComponents<Renderer>();
        // Two renderers are expected even though only MeshRenderer is added here. Setting
        // LayerName and OrderInLayer later still updates every renderer.
        Assert.Equal(2, all.Length);
        Assert.All(all, r => Assert.Equal(("UI", 5), (r.sortingLayerName, r.sortingOrder)));
        sl.LayerName = "Back";
        sl.OrderInLayer = -1;
        Assert.All(all, r => Assert.Equal(("Back", -1), (r.sortingLayerName, r.sortingOrder)));
    }

    [Fact]
    public void CaptureDogAndStageSelectNekoSwapSprites()
    {
        var dog = new GameObject("Dog").AddComponent<CaptureDog>();
        dog.Sprite = dog.gameObject.AddComponent<UISprite>();
        dog.SpriteChange("犬(休み)");
        Assert.Equal("犬(休み)", dog.Sprite.spriteName);
        var neko = new GameObject("Neko");
        var sprite = neko.AddComponent<UISprite>();
        neko.AddComponent<StageSelectNeko>();
        Engine.Frame();
        neko.SendMessage("AnimationChange", 3);
        Assert.Equal("ミケ(待機)3", sprite.spriteName);
    }

    [Fact]
    public void UISpriteAnimatorPlaysOnUITimeWhilePaused()
    {
        tk2dUITime.Init();
        var clock = new GameObject("UI").AddComponent<UiClock>();
        var ui = new GameObject("Cat").AddComponent<tk2dUISpriteAnimator>();
        ui.Play("Walk");
        Time.timeScale = 0;
        // Thirty frames at timeScale 0 advance the clip by 0.5 s, so each frame counts 1/60 s of
        // UI time.
        Engine.Frames(30);
        Assert.Equal(0.5f, ui.ClipTimeSeconds, 3);
        clock.enabled = false;
        Engine.Frames(30);
        // Thirty frames without the clock, then one manual Update, give 1/15 rather than the 0.5 s
        // that passed.
        tk2dUITime.Update();
        Assert.Equal(1f / 15f, tk2dUITime.deltaTime, 5);
        Time.timeScale = 0.5f;
        Engine.Frame();
        // A frame at timeScale 0.5 still gives 1/60, so UI time ignores Time.timeScale.
        tk2dUITime.Update();
        Assert.Equal(1f / 60f, tk2dUITime.deltaTime, 5);
    }

    [Fact]
    public void PinchZoomsAndPansWithinBounds()
    {
        var go = new GameObject("Camera");
        var cam = go.AddComponent<tk2dCamera>();
        var pinch = go.AddComponent<Pinch>();
        // At the starting zoom of 0.9, a one-finger drag leaves the camera at (0, 0, -10).
        pinch._Start();
        Assert.Equal(0.9f, cam.ZoomFactor);
        Touch(T(TouchPhase.Began, 360, 640));
        Touch(T(TouchPhase.Moved, 360, 640, 4, 4));
        At(new Vector3(0, 0, -10), go);
        Touch();
        Touch(T(TouchPhase.Began, 260, 640), T(TouchPhase.Began, 460, 640));
        // Fingers spread from 200 to 500 pixels apart zoom to 1.5. Spread to 1720 they stop at 2,
        // with the camera still centred.
        Touch(T(TouchPhase.Moved, 110, 640), T(TouchPhase.Moved, 610, 640));
        Assert.Equal(1.5f, cam.ZoomFactor, 4);
        Touch(T(TouchPhase.Moved, 0, 640), T(TouchPhase.Moved, 1720, 640));
        Assert.Equal(2f, cam.ZoomFactor);
        At(new Vector3(0, 0, -10), go);
        Touch();
        Touch(T(TouchPhase.Began, 360, 640));
        Touch(T(TouchPhase.Moved, 360, 640, 4, 4));
        // At zoom 2 a (4, 4) drag moves the camera against the drag to (-0.2, -0.1), and a huge
        // drag is held at (2.75, 2.2).
        At(new Vector3(-0.2f, -0.1f, -10), go);
        Touch(T(TouchPhase.Moved, 360, 640, -1000, -1000));
        At(new Vector3(2.75f, 2.2f, -10), go);
        Touch();
        Touch(T(TouchPhase.Began, 0, 640), T(TouchPhase.Began, 720, 640));
        Touch(T(TouchPhase.Moved, 300, 640), T(TouchPhase.Moved, 420, 640));
        // Pinching in returns to 0.9 and recentres the camera.
        Assert.Equal(0.9f, cam.ZoomFactor);
        At(new Vector3(0, 0, -10), go);
    }

    [Theory]
    [InlineData(typeof(CameraSetting), 1f, 0f)]
    [InlineData(typeof(MakeCameraSetting), 0.9f, -0.5f)]
    public void CameraPansByDragOrFollowsCat(System.Type type, float minZoom, float outY)
    {
        var neko = new GameObject("Neko");
        neko.transform.position = new Vector3(1, 1, 0);
        new GameObject("Manager");
        var go = new GameObject("Camera");
        var cam = go.AddComponent<tk2dCamera>();
        go.AddComponent(type);
        // _Start is sent as a message because the component type is a parameter. CameraSetting
        // starts at zoom 1 with y 0, and MakeCameraSetting at 0.9 with y -0.5.
        go.SendMessage("_Start");
        Assert.Equal(minZoom, cam.ZoomFactor);
        At(new Vector3(0, outY, 0), go);
        go.SendMessage("ZoomBtnPush");
        Assert.Equal(2f, cam.ZoomFactor);
        At(new Vector3(1, 1, 0), go);
        Touch(T(TouchPhase.Began, 0, 0));
        Touch(T(TouchPhase.Moved, 0, 0, 100, 0));
        // A 100-pixel drag moves x from 1 to 0.25, against the drag, and a 1000-pixel drag stops
        // at -1.79.
        At(new Vector3(0.25f, 1, 0), go);
        Touch(T(TouchPhase.Moved, 0, 0, 1000, 0));
        At(new Vector3(-1.79f, 1, 0), go);
        Touch();
        go.SendMessage("SwipeOff");
        neko.transform.position = new Vector3(5, 5, 0);
        Engine.Frame();
        // After SwipeOff, Neko at (5, 5) puts the camera at (2.3, 1.45) on the next frame rather
        // than on the cat.
        At(new Vector3(2.3f, 1.45f, 0), go);
        go.SendMessage("ZoomBtnPush");
        // A second ZoomBtnPush returns the camera to its starting zoom and position.
        Assert.Equal(minZoom, cam.ZoomFactor);
        At(new Vector3(0, outY, 0), go);
    }
}
