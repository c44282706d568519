/*
 * Shows a top-centred Banner5 i-mobile ad only when adEnable is adon and BigBannerMode is imobile.
 * Start adds this GameObject's name as an SDK observer, registers and starts the spot, and shows
 * the ad at once if aoutmaticdisplay is set. show rechecks the same prefs before creating the ad,
 * and after that only toggles visibility. hide sets visibility off and removes the observer. When
 * the observer receives the spot-shown call for this spot, it tells an object named Result to turn
 * on its frame.
 */
using UnityEngine;
/* =================================================
 imobileBigBanner.cs
 >>>note<<<このスクリプトはimobileBigBanner用スクリプトです(初期化時表示)

 ・Unityエディター上では使用できないので注意
 eg.
		publisherid = "PUBLISHER_ID", //"アイモバイルで発行されたパブリッシャーIDを設定してください。"
		mediaid = "MEDIA_ID",    //"アイモバイルで発行されたメディアIDを設定してください。"
		spotid  = "SPOT_ID",    //"アイモバイルで発行されたスポットIDを設定してください。"

 $Date=2015/12/02
 ====================================================== */
public class imobileBigBanner : MonoBehaviour
{
	//アイモバイルで発行されたパブリッシャーID
	public string publisherid = "PUBLISHER_ID"; //"アイモバイルで発行されたパブリッシャーIDを設定してください。"
	//アイモバイルで発行されたメディアID
	public string mediaid = "MEDIA_ID"; //"アイモバイルで発行されたメディアIDを設定してください。"
	//アイモバイルで発行されたスポットID
	public string spotid = "SPOT_ID";//"アイモバイルで発行されたスポットIDを設定してください。"

	//広告表示に必要なID（5桁のintegerです）
	private int adViewid = 0;

    /// <summary>
    /// <see cref="imobileBigBanner"/> クラスのインスタンスを初期化します。
    /// </summary>
    void Start()
    {
		//金額の大きいネットワークの表示のON/OFF
		if (PlayerPrefs.GetString("adEnable") == "adon" ) {
			// The observer is added with gameObject.name, the same object that defines
			// imobileSdkAdsSpotDidShow below.
			if(PlayerPrefs.GetString("BigBannerMode") == "imobile"){
				//Observer登録
				IMobileSdkAdsUnityPlugin.addObserver (gameObject.name);
				//アプリ起動時に、上で設定したIDを使って、広告エリアを初期化
				IMobileSdkAdsUnityPlugin.registerInline(publisherid, mediaid, spotid);
				//ページが表示されたことを計測タグに送信
				IMobileSdkAdsUnityPlugin.start(spotid);
				//広告を表示する アウトマチックディスプレイがTrueの場合のみ
				if (aoutmaticdisplay) {
					adViewid = IMobileSdkAdsUnityPlugin.show (spotid, IMobileSdkAdsUnityPlugin.AdType.Banner5, IMobileSdkAdsUnityPlugin.AdAlignPosition.Center, IMobileSdkAdsUnityPlugin.AdValignPosition.Top);
					viewflg = true;
				}
			}
		}
    }

	//広告の表示
	public void show(){
		//表示完了後は、非表示設定のみ
		if (viewflg) {
			// Once an ad exists, only its visibility changes, and the prefs are not rechecked.
			IMobileSdkAdsUnityPlugin.setVisibility (adViewid, true);
		} else if ((PlayerPrefs.GetString ("adEnable") == "adon" ) && (PlayerPrefs.GetString("BigBannerMode") == "imobile")) {
			adViewid = IMobileSdkAdsUnityPlugin.show (spotid, IMobileSdkAdsUnityPlugin.AdType.Banner5, IMobileSdkAdsUnityPlugin.AdAlignPosition.Center, IMobileSdkAdsUnityPlugin.AdValignPosition.Top);
			viewflg = true;
		}
	}

	//広告の非表示
	public void hide(){
		//金額の大きいネットワークの表示のON/OFF
		if (PlayerPrefs.GetString("adEnable") == "adon" ) {
			// The observer is removed on each hide, and show never adds it back, so a later show
			// runs without it.
			IMobileSdkAdsUnityPlugin.setVisibility (adViewid, false);
			//Observer登録取り消し
			IMobileSdkAdsUnityPlugin.removeObserver (gameObject.name);
		}
	}
		
	//アウトマチックディスプレイ
	public bool aoutmaticdisplay;
	bool viewflg;

    //Observer登録したOBJ名へ通知されるメソッド
	//広告が表示された場合"Result"に枠の表示を通知する
    void imobileSdkAdsSpotDidShow(string spot)
    {
		// Notifications for other spot IDs are ignored.
		if (spot == spotid) {
			GameObject.Find ("Result").SendMessage ("imobileFrameOn");
		}
    }
}
