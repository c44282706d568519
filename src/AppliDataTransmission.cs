/*
 * Builds a GET request URL of the form URL + "?mode=…&key=…&count=1" from static settings and
 * session values, then, if sending is on, requests it with WWW and logs the outcome. Callers use
 * the static DataTransmission, which stores the data type and send flag in static fields and
 * starts DataCreate on the singleton instance. DataCreate reads those fields, shows a small
 * activity indicator, waits on Transmission, and hides the indicator again. The URL passes to
 * Transmission through the data_url field.
 */
using UnityEngine;
using System.Collections;
using System.Text;

public class AppliDataTransmission : Singleton<AppliDataTransmission>
{
    public enum TransmissionType
    {
        する,
        しない,
    }

    // ----------------------------------------url-------------------------------
    [SerializeField,Header("アプリ情報データ送信")]
    private string header1;

    public string URL;

    // ------------------------------private----------------------------

    private string data_url;

    /// <summary>
    /// Static so that DataTransmission can set it before the instance coroutine reads it; Awake
    /// sets it back to する.
    /// </summary>
    private static TransmissionType データ送信;

    private static DataType データの種類 = DataType.アプリ利用のユーザ数;

    void Awake()
    {
        データ送信 = TransmissionType.する;
    }

    /// <summary>
    /// Both fields are overwritten on every call, so the latest arguments win; passing false still
    /// builds the URL and shows the indicator but skips the request.
    /// </summary>
    public static void DataTransmission(DataType type, bool transmission)
    {
        データの種類 = type;
        データ送信 = (transmission) ? TransmissionType.する : TransmissionType.しない;
        Instance._DataTransmission();
    }

    void _DataTransmission()
    {
        StartCoroutine("DataCreate");
    }

    public IEnumerator DataCreate()
    {
        StringBuilder data = new StringBuilder();
        // Each of the four checked types maps to a mode, key and count; any other type leaves all
        // three empty. Example: ステージ別プレイカウント with session プレイステージ "3" gives
        // "?mode=play&key=3&count=1".
        data.Append("?mode=");
        if (データの種類 == DataType.アプリ利用のユーザ数)
            data.Append("login");
        else if (データの種類 == DataType.ステージ別クリアカウント)
            data.Append("goal");
        else if (データの種類 == DataType.ステージ別プレイカウント)
            data.Append("play");
        else if (データの種類 == DataType.武器所持ユーザーカウント)
            data.Append("weapon");

        data.Append("&");
        data.Append("key=");

        // Today's local date as eight digits, used as the key only for アプリ利用のユーザ数.
        string date = System.DateTime.Today.ToString("yyyyMMdd");

        if (データの種類 == DataType.アプリ利用のユーザ数)
            data.Append(date);
        else if (データの種類 == DataType.ステージ別クリアカウント)
        {
            data.Append("Goal");
            data.Append(Session.GetString("プレイステージ"));
        }
        else if (データの種類 == DataType.ステージ別プレイカウント)
        {
            data.Append(Session.GetString("プレイステージ"));
        }
        else if (データの種類 == DataType.武器所持ユーザーカウント)
        {
            data.Append(Session.GetString("武器購入"));
        }

        data.Append("&");
        data.Append("count=");

        if (データの種類 == DataType.アプリ利用のユーザ数)
            data.Append("1");
        else if (データの種類 == DataType.ステージ別クリアカウント)
        {
            data.Append("1");
        }
        else if (データの種類 == DataType.ステージ別プレイカウント)
        {
            data.Append("1");
        }
        else if (データの種類 == DataType.武器所持ユーザーカウント)
        {
            data.Append("1");
        }

        data_url = URL + data.ToString();

        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);

        Handheld.StartActivityIndicator();

        if (データ送信 == TransmissionType.する)
        {
            Debug.Log(data_url);
            // Waiting on the nested coroutine keeps the indicator visible until the request has
            // finished.
            yield return StartCoroutine("Transmission");
        }

        Handheld.StopActivityIndicator();
        yield return null;
    }

    IEnumerator Transmission()
    {
        Debug.Log("DataTransmission::Transmission");

        using (WWW www = new WWW(data_url))
        {
            yield return www;

            if (string.IsNullOrEmpty(www.error))
            {
                Debug.Log("成功 : " + www.text);
            }
            else
            {
                Debug.LogWarning("エラー : " + www.error);
            }
        }
    }
}
