/*
 * Shows a bottom-centred i-mobile Banner2 ad unless stored prefs pick another network. Start
 * registers and starts the spot and, if aoutmaticdisplay is set, shows the ad at once and keeps
 * the returned view id. show creates the ad only on its first call and afterwards toggles
 * visibility by that id; hide always sets visibility off.
 */
using UnityEngine;
/* =================================================
 imobileBanner.cs
 >>>note<<<このスクリプトはimobileBanner用スクリプトです(初期化時表示)

 ・Unityエディター上では使用できないので注意
 eg.
		publisherid = "PUBLISHER_ID", //"アイモバイルで発行されたパブリッシャーIDを設定してください。"
		mediaid = "MEDIA_ID",    //"アイモバイルで発行されたメディアIDを設定してください。"
		spotid  = "SPOT_ID",    //"アイモバイルで発行されたスポットIDを設定してください。"

 $Date=2015/12/02
 ====================================================== */
public class imobileBanner : MonoBehaviour
{
	//アイモバイルで発行されたパブリッシャーID
	public string publisherid = "PUBLISHER_ID"; //"アイモバイルで発行されたパブリッシャーIDを設定してください。"
	//アイモバイルで発行されたメディアID
	public string mediaid = "MEDIA_ID"; //"アイモバイルで発行されたメディアIDを設定してください。"
	//アイモバイルで発行されたスポットID
	public string spotid = "SPOT_ID";//"アイモバイルで発行されたスポットIDを設定してください。"
	//広告表示に必要なID（5桁のintegerです）
	private int adViewid = 0;

	void Start()
	{
		//金額の大きいネットワークの表示のON/OFF
		if (PlayerPrefs.GetString("adEnable") == "adon" && PlayerPrefs.GetString("BannerMode") != "imobile") {
			// Only adEnable equal to adon together with another BannerMode skips the banner; an
			// unset adEnable reads as an empty string and falls through to the i-mobile banner.
			this.gameObject.SetActive (false);
			return;
		}

		//アプリ起動時に、上で設定したIDを使って、広告エリアを初期化
		IMobileSdkAdsUnityPlugin.registerInline(publisherid, mediaid, spotid);
		//ページが表示されたことを計測タグに送信
		IMobileSdkAdsUnityPlugin.start(spotid);
		//広告を表示する
		if (aoutmaticdisplay) {
			adViewid = IMobileSdkAdsUnityPlugin.show (spotid, IMobileSdkAdsUnityPlugin.AdType.Banner2, IMobileSdkAdsUnityPlugin.AdAlignPosition.Center, IMobileSdkAdsUnityPlugin.AdValignPosition.Bottom);
			viewflg = true;
		}

		Debug.Log ("imobileBanner--------->Start");
	}

	//広告の表示
	public void show(){
		//表示完了後は、非表示設定のみ
		if (viewflg) {
			IMobileSdkAdsUnityPlugin.setVisibility (adViewid, true);
		} else {
			adViewid = IMobileSdkAdsUnityPlugin.show (spotid, IMobileSdkAdsUnityPlugin.AdType.Banner2, IMobileSdkAdsUnityPlugin.AdAlignPosition.Center, IMobileSdkAdsUnityPlugin.AdValignPosition.Bottom);
			viewflg = true;
		}
		Debug.Log ("imobileBanner--------->show");
	}

	//広告の非表示
	public void hide(){
			IMobileSdkAdsUnityPlugin.setVisibility (adViewid, false);
		Debug.Log ("imobileBanner--------->hide");
	}

	//アウトマチックディスプレイ
	public bool aoutmaticdisplay;
	/// <summary>
	/// Set once an ad has been created, so later show calls reuse adViewid instead of creating
	/// another ad.
	/// </summary>
	bool viewflg;
}
