/*
 * Shares from a button according to the SNS type chosen in the inspector. For Twitter and LINE, a
 * coroutine posts to a text server, escapes the returned text, and opens that service's share URL
 * with it. For All, the app captures a screenshot, fetches text, and passes both to
 * SocialConnector.Share. FaceBook opens its URL only when that URL is not empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Social : MonoBehaviour
{
    public enum SNSType
    {
        Twitter,
        LINE,
        FaceBook,
        All
    }

    public SNSType type;

    /// <summary>
    /// The screenshot capture is given just the file name, while the share call receives this full
    /// path; the two must refer to the same file.
    /// </summary>
    private string ScreenshotPath
    {
        get { return Application.persistentDataPath + "/Screenshot.png"; }
    }

    private string ScreenshotFileName
    {
        get { return Path.GetFileName(ScreenshotPath); }
    }

    //
    // MonoBehaviour Methods
    //

    private void Start()
    {
        Init();
    }

    //
    // Methods
    //
    private void Init()
    {
    }

    //
    // SNSに共有するボタンが押されたとき
    //
    public void OnSNS()
    {
        switch (type)
        {
            case SNSType.Twitter:
                Twitter();
                break;
            case SNSType.LINE:
                LINE();
                break;
            case SNSType.FaceBook:
                FaceBook();
                break;
            case SNSType.All:
                Share();
                break;

            default:
                break;
        }
    }

    private void Twitter()
    {
        StartCoroutine(IGetText("http://textserver.example/app/twitter/str2.php"));
    }

    /// <summary>
    /// Posts a form with "com" set to 0 and waits for the reply. Only a finished request with no
    /// error reaches SuccessFull. Errors and exceptions thrown inside SuccessFull are logged and
    /// end the coroutine without opening anything.
    /// </summary>
    private IEnumerator IGetText(string downloadurl)
    {
        WWWForm form = new WWWForm();
        form.AddField("com", 0);
        using (WWW www = new WWW(downloadurl, form))
        {
            yield return www;
            try
            {
                if (www.isDone && String.IsNullOrEmpty(www.error))
                {
                    SuccessFull(www.text);
                }
                else
                {
                    Debug.Log(www.error);
                    yield break;
                }
            }
            catch (Exception e)
            {
                Debug.LogError(e.Message);
                yield break;
            }
        }
    }

    private void LINE()
    {
        StartCoroutine(IGetText("http://textserver.example/app/line/str2.php"));
    }

    private void FaceBook()
    {
        if (!String.IsNullOrEmpty(URL.FaceBook))
        {
            Application.OpenURL(URL.FaceBook);
        }
    }


    /// <summary>
    /// Escapes the downloaded text and inserts it at {0} of the chosen URL template, then asks the
    /// platform to open the result.
    /// </summary>
    private void SuccessFull(string download_text)
    {
        string url = String.Empty;
        if (type == SNSType.Twitter)
        {
            url = String.Format(URL.Twitter, WWW.EscapeURL(download_text));
        }
        else if (type == SNSType.LINE)
        {
            url = String.Format(URL.LINE, WWW.EscapeURL(download_text));
        }

        Application.OpenURL(url);
    }

    private void Share()
    {
        StartCoroutine(IShareText());
    }

    private IEnumerator IShareText()
    {
        // The short wait gives the capture time to write the file before it is shared. An empty
        // reply falls back to a fixed default text.
        Application.CaptureScreenshot(ScreenshotFileName);
        yield return new WaitForSeconds(0.1f);

        WWWForm form = new WWWForm();
        form.AddField("com", 0);
        using (WWW www = new WWW("http://textserver.example/app/twitter/str.php", form))
        {
            yield return www;
            try
            {
                if (www.isDone && String.IsNullOrEmpty(www.error))
                {
                    SocialConnector.Share(
                        String.IsNullOrEmpty(www.text) ? "拡散！" : www.text,
                        String.Empty,
                        ScreenshotPath
                    );
                }
                else
                {
                    Debug.Log(www.error);
                    yield break;
                }
            }
            catch (Exception e)
            {
                Debug.LogError(e.Message);
                yield break;
            }
        }
    }

    /// <summary>
    /// Each template's {0} placeholder is filled by String.Format with the escaped text.
    /// </summary>
    public struct URL
    {
        public const string Twitter = "https://twitter.com/intent/tweet?&text={0}";
        public const string LINE = "http://line.me/R/msg/text/?{0}";
        public const string FaceBook = "";
    }
}
