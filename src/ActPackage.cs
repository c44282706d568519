using UnityEngine;

/// <summary>
/// タイトルで表示するアプリパッケージ（プロモーション）。閉じるボタンはこのオブジェクトの子に置く
/// </summary>
public class ActPackage : MonoBehaviour
{
    private static bool viewStat = false;
    private WebViewObject webview;

    /// <summary>
    /// この起動中にすでに表示したか
    /// </summary>
    public bool ViewStat
    {
        get { return viewStat; }
    }

    /// <summary>
    /// 広告がオンで、actadRate の確率に当たったときだけ表示できる
    /// </summary>
    public bool EnableDisplay()
    {
        if (PlayerPrefs.GetString("adEnable") != "adon")
        {
            return false;
        }
        return Random.Range(0, 100) < PlayerPrefs.GetInt("actadRate", 0);
    }

    public void Display()
    {
        gameObject.SetActive(true);
        if (webview == null)
        {
            webview = gameObject.AddComponent<WebViewObject>();
            webview.Init((string msg) => {
                Debug.Log(string.Format("CallFromJS[{0}]", msg));
            });
        }
        webview.LoadURL(Constans.ActPackageURL);
        webview.SetMargins(0, 0, 0, 0);
        webview.SetVisibility(true);
        viewStat = true;
    }

    public void Close()
    {
        if (webview != null)
        {
            webview.SetVisibility(false);
        }
        gameObject.SetActive(false);
    }
}
