/*
 * Prepares a full-screen i-mobile ad in Awake, registering and starting the spot with no pref
 * check. show displays that same spot on each call.
 */
using UnityEngine;
/* =================================================
 imobileInterstitial.cs
 >>>note<<<このスクリプトはimobileInterstitial用スクリプトです

 ・アプリ提供時は、"スポットID"、"パブリッシャーID"、"メディアID"　を修正（4箇所）

 $Date=2015/12/02
 ====================================================== */
public class imobileInterstitial : MonoBehaviour
{
    //アイモバイルで発行されたパブリッシャーID
	public string publisherid = "PUBLISHER_ID"; //"アイモバイルで発行されたパブリッシャーIDを設定してください。"
    //アイモバイルで発行されたメディアID
	public string mediaid = "MEDIA_ID"; //"アイモバイルで発行されたメディアIDを設定してください。"
    //アイモバイルで発行されたスポットID
	public string spotid = "SPOT_ID";//"アイモバイルで発行されたスポットIDを設定してください。"


    //アプリ起動時実行
    void Awake()
    {
        //初期化
        IMobileSdkAdsUnityPlugin.registerFullScreen(publisherid, mediaid, spotid);
        //ページが表示されたことを計測タグに送信
        IMobileSdkAdsUnityPlugin.start(spotid);

		Debug.Log ("imobileInterstitial------>Awake");
    }


    //全画面（インタースティシャル）広告を表示
    public void show()
    {
        // Registration happens in Awake, which runs before Start on active objects, so a show
        // issued from any Start finds the spot already set up.
        IMobileSdkAdsUnityPlugin.show(spotid);

		Debug.Log ("imobileInterstitial------>show");
    }
}
