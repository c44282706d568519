/*
 * Drives the game's outgoing requests against StubServer and checks what arrives. It covers count
 * pings from AppliDataTransmission, player data from DataTransmission sent both as one encoded
 * field and as separate form fields, and share text that Social fetches before it opens a share
 * page or the native share. Each send is awaited by watching Handheld.IndicatorShown turn on and
 * then off again, so the indicator serves as the signal that a request has finished. The request
 * log is cleared or read with Single, so each check pins down exactly one request.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>What the game sends to its server: usage counts, player data (J9) and share text (J5).</summary>
public class CoreSendTests : GameTest
{
    [Fact]
    public void UsageCountsReachTheServer()
    {
        // The URL is set inside Engine.Build, and every count request below must go to this host
        // and path.
        Engine.Build(() => new GameObject("Data").AddComponent<AppliDataTransmission>().URL = "http://app-server.example/buranyanko/count.php");
        // The session's stage name becomes the key of the play count and, with Goal put in front,
        // the key of the clear count: Stage3 gives Stage3 and GoalStage3.
        Session.SetString("プレイステージ", "Stage3");
        // Each entry pairs a count type with its expected mode and key. The login key is today's
        // date as eight digits, year, month and day.
        var sent = new List<(DataType, string, string)>
        {
            (DataType.日別ログインカウント, "login", System.DateTime.Today.ToString("yyyyMMdd")),
            (DataType.ステージ別プレイカウント, "play", "Stage3"),
            (DataType.ステージ別クリアカウント, "goal", "GoalStage3"),
        };
        foreach (var (type, mode, key) in sent)
        {
            // The log is cleared on each pass so that Single below sees only this type's request.
            StubServer.ClearRequests();
            AppliDataTransmission.DataTransmission(type, true);
            Assert.True(Handheld.IndicatorShown);
            // The wait is limited to 10; the indicator going off is taken to mean the request
            // completed.
            Assert.True(Engine.RunUntil(() => !Handheld.IndicatorShown, 10));
            var r = StubServer.Requests.Single();
            Assert.Equal(("GET", "app-server.example", "/buranyanko/count.php"), (r.Method, r.Host, r.Path));
            // The whole query dictionary is compared, so an extra parameter fails the test. Count
            // is "1" for every type.
            Assert.Equal(new Dictionary<string, string> { { "mode", mode }, { "key", key }, { "count", "1" } }, r.Query);
        }

        StubServer.ClearRequests();
        // When the flag is false, nothing is sent within three frames and the indicator never
        // shows.
        AppliDataTransmission.DataTransmission(DataType.ステージ別プレイカウント, false);
        Engine.Frames(3);
        Assert.Empty(StubServer.Requests);
        Assert.False(Handheld.IndicatorShown);
    }

    [Fact]
    public void PlayerDataReachesTheServer()
    {
        // The stored hash is the value that both sends carry as myHash.
        PlayerPrefs.SetString("hash", "8348565562559837");
        new GameObject("Player").AddComponent<DataTransmission>().transmission = true;
        DataTransmission.PlayerDataTransmission();
        Assert.True(Handheld.IndicatorShown);
        Assert.True(Engine.RunUntil(() => !Handheld.IndicatorShown, 10));
        // The two sends are made one after the other, so Requests[0] belongs to the first and
        // Requests[1] to the second.
        DataTransmission.PlayerDataTransmissionToForm();
        Assert.True(Handheld.IndicatorShown);
        Assert.True(Engine.RunUntil(() => !Handheld.IndicatorShown, 10));
        Assert.All(StubServer.Requests, r => Assert.Equal(("POST", "/buranyanko/clear_update.php"), (r.Method, r.Path)));
        // The first send packs everything, version included, into one field d that is itself a
        // query string. The second posts myHash and os as separate fields and has no version.
        Assert.Equal(new Dictionary<string, string> { { "d", "myHash=8348565562559837&os=android&version=1.0.1" } }, StubServer.Requests[0].Form);
        Assert.Equal(new Dictionary<string, string> { { "myHash", "8348565562559837" }, { "os", "android" } }, StubServer.Requests[1].Form);
    }

    /// <summary>
    /// Clears lastOpenedURL first, so a null afterwards means nothing was opened. It then runs ten
    /// frames, which give the text request and the open time to finish.
    /// </summary>
    static Social Share(Social.SNSType type)
    {
        var social = new GameObject("Share").AddComponent<Social>();
        social.type = type;
        Application.lastOpenedURL = null;
        social.OnSNS();
        Engine.Frames(10);
        return social;
    }

    [Theory]
    [InlineData(Social.SNSType.Twitter, "/app/twitter/str2.php", "https://twitter.com/intent/tweet?&text=")]
    [InlineData(Social.SNSType.LINE, "/app/line/str2.php", "http://line.me/R/msg/text/?")]
    public void ShareTextOpensTwitterOrLine(Social.SNSType type, string path, string page)
    {
        Share(type);
        var r = StubServer.Requests.Single();
        // com is "0" here; in the GameMain clear screen the same post carries "1" along with stage
        // and point.
        Assert.Equal(("POST", "textserver.example", path, "0"), (r.Method, r.Host, r.Path, r.Form["com"]));
        Assert.StartsWith(page, Application.lastOpenedURL);
        // The part after the page prefix is URL-escaped. Unescaped, it is the same text the
        // GameMain share expects, but with no stage number or can count filled in.
        Assert.Equal("ステージをクリア！ねこ缶個ゲット", System.Uri.UnescapeDataString(Application.lastOpenedURL.Substring(page.Length)));
    }

    [Fact]
    public void ShareAllSendsScreenshotAndText()
    {
        // ShareCount is static, so it is read first and the check is made relative to it.
        int shares = SocialConnector.ShareCount;
        Share(Social.SNSType.All);
        var r = StubServer.Requests.Single();
        // All posts to str.php instead of str2.php, then hands text and a screenshot path to
        // SocialConnector.
        Assert.Equal(("POST", "/app/twitter/str.php", "0"), (r.Method, r.Path, r.Form["com"]));
        Assert.Equal(shares + 1, SocialConnector.ShareCount);
        Assert.Equal("ステージをクリア！ねこ缶個ゲット", SocialConnector.LastText);
        Assert.Equal(Application.persistentDataPath + "/Screenshot.png", SocialConnector.LastImagePath);
        Assert.True(System.IO.File.Exists(SocialConnector.LastImagePath));
    }

    [Fact]
    public void ShareOpensNothingWithoutText()
    {
        // With the server stopped, the text request cannot succeed. The finally block restarts it
        // even if an assertion throws, so later tests still have a server.
        StubServer.Stop();
        try
        {
            Share(Social.SNSType.Twitter);
            Assert.Null(Application.lastOpenedURL);
        }
        finally { StubServer.Start(); }
        // The FaceBook type opens no URL, and the empty log shows it makes no text request.
        Share(Social.SNSType.FaceBook);
        Assert.Null(Application.lastOpenedURL);
        Assert.Empty(StubServer.Requests);
    }
}
