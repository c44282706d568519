/*
 * Registers and starts a full-screen i-mobile spot at Start, but only when the WallMode pref is
 * imobile; show displays that spot.
 */
using UnityEngine;
/* =================================================
 imobileWall.cs
 >>>note<<<このスクリプトはimobileWall用スクリプトです

 ・アプリ提供時は、"スポットID"、"パブリッシャーID"、"メディアID"　を修正（4箇所）

 $Date=2015/12/02
 ====================================================== */
public class imobileWall : MonoBehaviour
{
    //アイモバイルで発行されたパブリッシャーID
	public string publisherid = "PUBLISHER_ID"; //"アイモバイルで発行されたパブリッシャーIDを設定してください。"
    //アイモバイルで発行されたメディアID
	public string mediaid = "MEDIA_ID"; //"アイモバイルで発行されたメディアIDを設定してください。"
    //アイモバイルで発行されたスポットID
	public string spotid = "SPOT_ID";//"アイモバイルで発行されたスポットIDを設定してください。"

    void Start()
    {
		//ウォール表示がimobileの場合のみ初期化
		if (PlayerPrefs.GetString ("WallMode") == "imobile") {
			//初期化
			IMobileSdkAdsUnityPlugin.registerFullScreen (publisherid, mediaid, spotid);
			//ページが表示されたことを計測タグに送信
			IMobileSdkAdsUnityPlugin.start (spotid);
		}
    }

    //広告の表示
	public void show()
    {
        // show does not check WallMode, so it calls the SDK even when Start skipped registration.
        IMobileSdkAdsUnityPlugin.show(spotid);
    }
}
