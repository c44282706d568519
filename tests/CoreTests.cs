/*
 * Tests the game's support classes one at a time, running them frame by frame through Engine.
 * DataFile downloads, saves and loads stage data in StageData.txt under persistentDataPath.
 * MyPlayerPrefs stores typed values plus a KeysInfo index that survives simulated restarts. Flag
 * is a set of bits indexed by an enum; ObjectPool reuses objects; Task wraps a coroutine that can
 * be paused, resumed and stopped; FadeManager fades a cover over a scene load and animates loading
 * dots. Every test that touches the stage file deletes it first, so each starts from no file.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The game's own parts: stage data file, typed prefs, flags, pool, task, fade (J10-J15).</summary>
public class CoreTests : GameTest
{
    /// <summary>
    /// Every DataFile check in this class reads or writes this one path.
    /// </summary>
    static string StageFile { get { return Application.persistentDataPath + "/StageData/StageData.txt"; } }

    static void NoStageFile() { if (File.Exists(StageFile)) File.Delete(StageFile); }

    /// <summary>
    /// The download is a static coroutine, so it needs some MonoBehaviour to run on. A DataFile
    /// component is added only to host StartCoroutine.
    /// </summary>
    static MonoBehaviour Runner() { return new GameObject("Runner").AddComponent<DataFile>(); }

    [Fact]
    public void StageDataDownloadedIsWhatDataLoadReads()
    {
        NoStageFile();
        Runner().StartCoroutine(DataFile.StageDownLoad("http://app-server.example/buranyanko/StageData.txt"));
        // The file appearing is the completion signal, waited for up to 10.
        Assert.True(Engine.RunUntil(() => File.Exists(StageFile), 10));

        var r = StubServer.Requests.Single();
        Assert.Equal(("GET", "app-server.example", "/buranyanko/StageData.txt"), (r.Method, r.Host, r.Path));
        DataFile.DataLoad();
        // The served file yields five entries; Stage11 and Version are two of them, and their
        // values come back unchanged as strings.
        Assert.Equal(5, DataFile.GetDataCount());
        Assert.Equal("10x7", DataFile.GetData("Stage11"));
        Assert.Equal("101", DataFile.GetData("Version"));
    }

    [Fact]
    public void StageDataServerErrorWritesNothing()
    {
        NoStageFile();
        // The stub answers NoData.txt with an error. After five frames exactly one request has
        // been made, and no file is written from the error.
        Runner().StartCoroutine(DataFile.StageDownLoad("http://app-server.example/buranyanko/NoData.txt"));
        Engine.Frames(5);
        Assert.Single(StubServer.Requests);
        Assert.False(File.Exists(StageFile));
    }

    [Fact]
    public void StageDataCreateLoadAndShippedResource()
    {
        NoStageFile();
        // With no file, DataLoad yields zero entries and also creates an empty file.
        DataFile.DataLoad();
        Assert.Equal(0, DataFile.GetDataCount());
        Assert.True(File.Exists(StageFile));

        // SetData on an existing key replaces its value, so a ends as 3. Create writes key=value
        // pairs joined by &, and here a comes before b even though b was set first.
        DataFile.SetData("b", "2");
        DataFile.SetData("a", "1");
        DataFile.SetData("a", "3");
        DataFile.Create();
        Assert.Equal("a=3&b=2", File.ReadAllText(StageFile));

        // StandaloneDataLoad reads the shipped resource instead of the file and replaces what was
        // loaded: two entries, StageNum is 30, and a now reads "" rather than null.
        DataFile.StandaloneDataLoad();
        Assert.Equal(2, DataFile.GetDataCount());
        Assert.Equal("30", DataFile.GetData("StageNum"));
        Assert.Equal("", DataFile.GetData("a"));

        // Loading the file again brings a and b back and drops StageNum, so each load replaces the
        // entries rather than merging them.
        DataFile.DataLoad();
        Assert.Equal(("3", "2", ""), (DataFile.GetData("a"), DataFile.GetData("b"), DataFile.GetData("StageNum")));
    }

    // A new run of the game: MyPlayerPrefs' static constructor runs again (reflection's Invoke would skip it).
    static void Restart()
    {
        // The method is attached to MyPlayerPrefs' module and skips visibility checks, so its IL
        // may call the private type initializer directly. An explicit Call runs the initializer
        // again even though the runtime has already run it.
        var run = new System.Reflection.Emit.DynamicMethod("Restart", null, System.Type.EmptyTypes, typeof(MyPlayerPrefs).Module, true);
        var il = run.GetILGenerator();
        il.Emit(System.Reflection.Emit.OpCodes.Call, typeof(MyPlayerPrefs).TypeInitializer);
        il.Emit(System.Reflection.Emit.OpCodes.Ret);
        ((System.Action)run.CreateDelegate(typeof(System.Action)))();
    }

    [Fact]
    public void TypedPrefsComeBackWithTheirTypes()
    {
        // Restarting first makes MyPlayerPrefs start from what is stored, not from an earlier
        // test's cache.
        Restart();
        MyPlayerPrefs.SetInt("pi", 7);
        MyPlayerPrefs.SetFloat("pf", 1.5f);
        MyPlayerPrefs.SetBoolean("pb", true);
        MyPlayerPrefs.SetString("ps", "abc");
        // GetInt with a default on an absent key returns 4 and records the key: absent_i appears
        // in KeysInfo, and after a restart GetValue<int> still gives 4.
        Assert.Equal(4, MyPlayerPrefs.GetInt("absent", 4));
        MyPlayerPrefs.Flush();
        // KeysInfo lists each key as its name plus an underscore and a type letter. Both sides are
        // sorted because the stored order is not fixed.
        Assert.Equal("pi_i,pf_f,pb_b,ps_s,absent_i".Split(',').OrderBy(s => s), PlayerPrefs.GetString("KeysInfo").Split(',').OrderBy(s => s));

        // A raw "99" written under the same name does not change what MyPlayerPrefs returns after
        // a restart; pi still gives 7.
        PlayerPrefs.SetString("pi", "99");
        PlayerPrefs.Load();
        Restart();
        Assert.Equal(7, MyPlayerPrefs.GetValue<int>("pi"));
        Assert.Equal(1.5f, MyPlayerPrefs.GetValue<float>("pf"));
        Assert.True(MyPlayerPrefs.GetValue<bool>("pb"));
        Assert.Equal("abc", MyPlayerPrefs.GetValue<string>("ps"));
        Assert.Equal(4, MyPlayerPrefs.GetValue<int>("absent"));
        // An unknown key gives null from GetString, and HasKey reports false.
        Assert.Null(MyPlayerPrefs.GetString("none"));
        Assert.False(MyPlayerPrefs.HasKey("none"));

        // DeleteKey takes effect across a restart only once Flush has run.
        MyPlayerPrefs.DeleteKey("pi");
        MyPlayerPrefs.Flush();
        Restart();
        Assert.False(MyPlayerPrefs.HasKey("pi"));
    }

    /// <summary>
    /// Max is not a switch; its value, 3, is the size given to Flag.
    /// </summary>
    enum Switch { A, B, C, Max }

    [Fact]
    public void FlagsOnOffSetAndGetAll()
    {
        // Sized by Max, the set holds three flags, and GetFlags returns one bool for each of A, B
        // and C in order.
        var f = new Flag<Switch>(Switch.Max);
        f.OnFlag(Switch.A);
        f.OnFlag(Switch.C);
        Assert.Equal(new[] { true, false, true }, f.GetFlags());
        f.OffFlag(Switch.A);
        f.SetFlag(Switch.B, true);
        Assert.Equal(new[] { false, true, true }, f.GetFlags());
        // SetFlag with only a bool sets every flag to that value.
        f.SetFlag(false);
        Assert.Equal(new[] { false, false, false }, f.GetFlags());
        f.SetFlag(true);
        Assert.Equal(new[] { true, true, true }, f.GetFlags());
        // Max lies outside the set, so it reads false even when every flag is on.
        Assert.False(f.GetFlag(Switch.Max));

        // Out-of-range values such as 32 and -1 are ignored by OnFlag, read false from GetFlag and
        // throw nothing.
        f.OnFlag((Switch)32);
        f.OnFlag((Switch)(-1));
        Assert.False(f.GetFlag((Switch)32));
        Assert.False(f.GetFlag((Switch)(-1)));
    }

    [Fact]
    public void PoolReusesReleasedObjects()
    {
        // The pool component must exist before any get, because released objects are parented
        // under its transform.
        var pool = new GameObject("ObjectPool").AddComponent<ObjectPool>();
        var prefab = new GameObject("Bullet");
        // With nothing released yet, each get creates a new object.
        var a = ObjectPool.GetGameObject(prefab);
        var b = ObjectPool.GetGameObject(prefab);
        Assert.NotSame(a, b);

        // Release deactivates a and moves it under the pool. The next get returns that same
        // object, active again and at the given position; once it is taken, a further get makes a
        // new one.
        ObjectPool.ReleaseGameObject(a, true);
        Assert.False(a.activeSelf);
        Assert.Same(pool.transform, a.transform.parent);
        var c = ObjectPool.GetGameObject(prefab, new Vector3(1, 2, 0));
        Assert.Same(a, c);
        Assert.True(c.activeSelf);
        Assert.Equal(new Vector3(1, 2, 0), c.transform.position);
        Assert.NotSame(a, ObjectPool.GetGameObject(prefab));
    }

    /// <summary>
    /// Logs one number per frame, so log.Count measures how many frames the coroutine has run.
    /// </summary>
    static IEnumerator Count(List<int> log, int n)
    {
        for (int i = 0; i < n; i++)
        {
            log.Add(i);
            yield return null;
        }
    }

    [Fact]
    public void TaskRunsToItsEndOrIsStopped()
    {
        var done = new List<bool>();
        var log = new List<int>();
        // Built with one argument, the task starts at once, and five frames are enough for its
        // three steps. Finished passes false when the coroutine ran to its end and true when it
        // was stopped.
        var t = new Task(Count(log, 3));
        t.Finished += m => done.Add(m);
        Engine.Frames(5);
        Assert.Equal(new[] { 0, 1, 2 }, log);
        Assert.Equal(new[] { false }, done);
        Assert.False(t.Running);

        log.Clear();
        done.Clear();
        // With false, the task does not start until Start is called.
        t = new Task(Count(log, 1000), false);
        t.Finished += m => done.Add(m);
        t.Start();
        Engine.Frames(2);
        t.Pause();
        // The count taken at the pause must not grow over the five paused frames.
        int paused = log.Count;
        Engine.Frames(5);
        Assert.True(t.Paused);
        Assert.Equal(paused, log.Count);
        t.Unpause();
        // Each frame after Unpause adds exactly one entry: three frames give paused + 3.
        Engine.Frames(3);
        Assert.Equal(paused + 3, log.Count);
        // After Stop, the coroutine adds nothing more and Finished reports true once.
        t.Stop();
        Engine.Frames(3);
        Assert.Equal(new[] { true }, done);
        Assert.Equal(paused + 3, log.Count);
    }

    /// <summary>
    /// The fade object is kept across scene loads, so it survives the level change in the LoadLevel
    /// test. Its cover starts hidden.
    /// </summary>
    static FadeManager Fade()
    {
        FadeManager fade = null;
        Engine.Build(() =>
        {
            var go = new GameObject("Fade");
            Object.DontDestroyOnLoad(go);
            fade = go.AddComponent<FadeManager>();
            fade.type = FadeManager.Type.NGUI;
            fade.NGUISprite = Host.Kit.Sprite("Cover", go.transform);
            fade.NowLoading = Host.Kit.Sprite("NowLoading", go.transform);
            fade.NowLoadingLabel = Host.Kit.Label("NowLoadingLabel", go.transform);
            fade.NowLoadingDot = Host.Kit.Label("Dot", go.transform);
            Host.Kit.Hidden(fade.NGUISprite.gameObject);
        });
        return fade;
    }

    [Fact]
    public void FadeLoadsTheSceneUnderTheCover()
    {
        var fade = Fade();
        var cover = fade.NGUISprite;
        Assert.Equal(10, fade.GetComponent<UIPanel>().depth);

        // Fifteen frames into the fade-out, the cover is shown at roughly half alpha and the scene
        // has not changed yet.
        fade.LoadLevel("Look", 0.5f, 0.5f);
        Engine.Frames(15);
        Assert.True(cover.gameObject.activeSelf);
        Assert.InRange(cover.color.a, 0.4f, 0.6f);
        Assert.NotEqual("Look", Application.loadedLevelName);

        // The new scene loads while the cover is fully opaque; the cover then fades back, hides
        // itself and ends at alpha 0.
        Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "Look", 30));
        Assert.Equal(1f, cover.color.a);
        Engine.Frames(15);
        Assert.InRange(cover.color.a, 0.4f, 0.6f);
        Assert.True(Engine.RunUntil(() => !cover.gameObject.activeSelf, 30));
        Assert.Equal(0f, cover.color.a);
    }

    [Fact]
    public void FadeLoadingDotsAndCover()
    {
        var fade = Fade();
        // LoadingStart shows the cover and NowLoading. The dots read "..." after 14 frames, ""
        // after 24 and "." after 29.
        FadeManager.LoadingStart();
        Assert.True(fade.NGUISprite.gameObject.activeSelf);
        Assert.True(fade.NowLoading.gameObject.activeSelf);
        Engine.Frames(14);
        Assert.Equal("...", fade.NowLoadingDot.text);
        Engine.Frames(10);
        Assert.Equal("", fade.NowLoadingDot.text);
        Engine.Frames(5);
        Assert.Equal(".", fade.NowLoadingDot.text);

        // Within ten frames, LoadingStop clears the dots and hides both loading objects.
        FadeManager.LoadingStop();
        Engine.Frames(10);
        Assert.Equal("", fade.NowLoadingDot.text);
        Assert.False(fade.NowLoading.gameObject.activeSelf);
        Assert.False(fade.NowLoadingLabel.gameObject.activeSelf);

        // SetActive with an alpha sets the cover's alpha directly; SetActive(false) hides the
        // cover.
        FadeManager.SetActive(true, 0.5f);
        Assert.Equal(0.5f, fade.NGUISprite.color.a);
        FadeManager.SetActive(false);
        Assert.False(fade.NGUISprite.gameObject.activeSelf);
    }
}
