/*
 * Shows a web-view icon ad over a named scene object. WebIconDisp finds the object and converts
 * its renderer bounds to screen pixels through the main camera. It builds a query URL from the OS
 * value, AID, a stored Device string and the icon width, then creates a GameObject named
 * webViewObjectIcon that holds a WebViewObject. It sets that view's margins to the object's screen
 * rectangle. VisibilityOn and VisibilityOff act on the instance stored by WebIconDisp, so
 * WebIconDisp must run first; iconDestory removes the view by name.
 */
using UnityEngine;
/* =================================================
 AdWebViewIcon.cs
 >>>note<<<このスクリプトはアイコン広告表示用スクリプトです

 ・WebViewPrefabを使用しWebView広告のアイコンを表示します
 
 $Ver=2.0.0 
 $Date=2014/11/28
 ====================================================== */
public class AdWebViewIcon : MonoBehaviour
{
    //サーバー管理画面上で設定されたOS値
    private enum OS : int
    {
        /// <summary>
        /// These values go into the os query parameter as integers: Android 1, iOS 2.
        /// </summary>
        Android = 1,//Android
        iOS = 2,//iOS
    }
    //プレイヤーからOSを選択した場合の設定OS値
    [SerializeField]
    private OS os = OS.Android;

    //アイコン広告名
    public int AID = 0;
    //自動表示がONの場合true
    public bool automaticDisplay = true;
    //アイコン広告用url
    public string UrlAdWebViewIcon;

    //WebViewObjectのインスタンス
    private WebViewObject webViewObjectIcon;

    //ターゲットとなるアイコンベースの取得
    private GameObject Adobject;

    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake()
    {
    }

    //起動時動作
    void Start()
    {
    }

    // <summary>
    /// WebIconDispメソッド
    /// </summary>
    /// <param name="TargetIconBaseName">表示するアイコン背景名</param>
    public void WebIconDisp(string TargetIconBaseName)
    {
        //表示したい背景の取得
        Adobject = GameObject.Find(TargetIconBaseName);
        //表示したい背景の位置と大きさを取得
        int iconsize = (int)((Camera.main.WorldToScreenPoint(new Vector3(Adobject.renderer.bounds.max.x, 0f, 0f)).x
         - Camera.main.WorldToScreenPoint(new Vector3(Adobject.renderer.bounds.min.x, 0f, 0f)).x
         ) * PlayerPrefs.GetFloat("DpiRatio"));
        // iconsize above is the on-screen width times the stored DpiRatio, e.g. 100 px × 0.5 gives
        // 50; an unset DpiRatio reads as 0 and gives 0. The name lookup searches the whole scene,
        // so while any object named webViewObjectIcon exists a repeat call creates nothing.
        if( GameObject.Find("webViewObjectIcon") == null){
            Debug.Log("AdWebViewIcon==DispStart");

            //対象URLの設定
            string url = UrlAdWebViewIcon 
                               + "?bkcolor=000000&os=" + (int)os 
                               + "&aid=" + AID
                               + "&device=" + PlayerPrefs.GetString("Device")
                               + "&iconsize=" + iconsize;
            Debug.Log("UrlAdWebViewIcon==" + url);
            //動的にWebviewを出現させるための設定
            webViewObjectIcon = (new GameObject("webViewObjectIcon")).AddComponent<WebViewObject>();
            // The callback only logs messages that the page sends from JavaScript.
            webViewObjectIcon.Init(
                cb: (msg) =>
                {
                    Debug.Log(string.Format("CallFromJS[{0}]", msg));
                });
            // Margins are distances from the left, top, right and bottom screen edges. Screen y
            // counts up from the bottom, so top subtracts from Screen.height. For example, bounds
            // at screen x 100..200 on an 800-wide screen give left 100 and right 600.
            webViewObjectIcon.LoadURL(url);

            //WebViewの表示位置
            webViewObjectIcon.SetMargins((int)Camera.main.WorldToScreenPoint(new Vector3(Adobject.renderer.bounds.min.x, 0f, 0f)).x, 
                                         Screen.height - (int)Camera.main.WorldToScreenPoint(new Vector3(0f, Adobject.renderer.bounds.max.y, 0f)).y,
                                         Screen.width - (int)Camera.main.WorldToScreenPoint(new Vector3(Adobject.renderer.bounds.max.x, 0f, 0f)).x, 
                                         (int)Camera.main.WorldToScreenPoint(new Vector3(0f, Adobject.renderer.bounds.min.y, 0f)).y);

            // When automaticDisplay is false this code never sets visibility, so the view is shown
            // later through VisibilityOn.
            if( automaticDisplay )
            {
                webViewObjectIcon.SetVisibility(true);
            }
        }
    }
    /// <summary>
    /// VisibilityOffメソッド
    /// </summary>
    public void VisibilityOff(){
        webViewObjectIcon.SetVisibility(false);
    }
    /// <summary>
    /// VisibilityOnメソッド
    /// </summary>
    public void VisibilityOn(){
        webViewObjectIcon.SetVisibility(true);
    }
    /// <summary>
    /// iconDestoryメソッド
    /// </summary>
    public void iconDestory(){
        //アイコン用Webviewの破棄
        Destroy(GameObject.Find("webViewObjectIcon")); 
    }

}
