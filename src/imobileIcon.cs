/*
 * Places one i-mobile icon ad over a scene object. Start acts only when an object named
 * AdiconBase2 exists, IconadMode is imobile and adEnable is adon. It then reads AdiconBase3's
 * renderer bounds, turns them into halved screen coordinates and stores them in fields. show
 * reuses those fields to create the ad once and afterwards only toggles visibility. hide sets
 * visibility off only when a view id has been stored.
 */
using UnityEngine;

/* =================================================
 imobileIcon.cs
 >>>note<<<このスクリプトはimobileIcon用スクリプトです(初期化時表示)

 ・Unityエディター上では使用できないので注意
 eg.
		publisherid = "PUBLISHER_ID", //"アイモバイルで発行されたパブリッシャーIDを設定してください。"
		mediaid = "MEDIA_ID",    //"アイモバイルで発行されたメディアIDを設定してください。"
		spotid  = "SPOT_ID",    //"アイモバイルで発行されたスポットIDを設定してください。"

 $Date=2015/12/02
 ====================================================== */
public class imobileIcon : MonoBehaviour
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
	/// Set only in Start; show reads them, so if Start's condition failed they keep their defaults
	/// of null and 0.
	/// </summary>
	private GameObject IconBase;
	private int left;
	private int top;
	private float right;
	private float bottom;
	private int size;

    void Start()
    {
		//金額の大きいネットワークの表示のON/OFF
		if ((GameObject.Find ("AdiconBase2")) && (PlayerPrefs.GetString ("IconadMode") == "imobile") && (PlayerPrefs.GetString ("adEnable") == "adon") ) {
			//表示位置の取得
			IconBase = GameObject.Find("AdiconBase3");

			//アプリ起動時に、上で設定したIDを使って、広告エリアを初期化
			IMobileSdkAdsUnityPlugin.registerInline (publisherid, mediaid, spotid);
			//ページが表示されたことを計測タグに送信 デフォルト表示
			IMobileSdkAdsUnityPlugin.start (spotid);

			//画面上のターゲットの位置座標取得（半分に）
			left = (int)(Camera.main.WorldToScreenPoint (new Vector3 (IconBase.renderer.bounds.min.x, 0f, 0f)).x * 0.5f);
			// Screen y counts from the bottom, so this is the halved distance from the top edge,
			// e.g. (1136 - 1000) × 0.5 = 68.
			top = (int)((Screen.height - Camera.main.WorldToScreenPoint (new Vector3 (0f, IconBase.renderer.bounds.max.y, 0f)).y) * 0.5f);
			// right and bottom are truncated before halving, so they keep half-pixels. For
			// example, x 301 gives right 150.5, and with min x 101, left is (int)50.5 = 50. size
			// is then (int)(150.5 - 50) = 100.
			right = (int)Camera.main.WorldToScreenPoint (new Vector3 (IconBase.renderer.bounds.max.x, 0f, 0f)).x * 0.5f;
			bottom = (int)Camera.main.WorldToScreenPoint (new Vector3 (0f, IconBase.renderer.bounds.min.y, 0f)).y * 0.5f;
			size = ((int)(right - left));

			//初期状態でアイコンの表示
			IMobileIconParams param = new IMobileIconParams ();
			//親画面(アイコンの表示される画面)でのアイコン行数
			param.iconNumber = 1;
			//アイコンの下に表示される文字のON/OFF
			param.iconTitleEnable = false;
			//アイコン一行あたりのボックス大きさ
			param.iconViewLayoutWidth = size + 5;
			//アイコンのサイズ
			param.iconSize = size;
			//広告を表示する アウトマチックディスプレイがTrueの場合のみ
			if (aoutmaticdisplay) {
				// The icon goes at x = left - 4 and y = top, inside a layout box five units wider
				// than the icon.
				adViewid = IMobileSdkAdsUnityPlugin.show (spotid, IMobileSdkAdsUnityPlugin.AdType.Icon, left - 4, top, param);
				viewflg = true;
			}
		}
    }

	//広告の表示（表示された物を非表示にしている場合のみ）
	public void show(){
		//表示完了後は、非表示設定のみ
		if (viewflg) {
			IMobileSdkAdsUnityPlugin.setVisibility (adViewid, true);
		} else if ((GameObject.Find ("AdiconBase2")) && (PlayerPrefs.GetString ("IconadMode") == "imobile") && (PlayerPrefs.GetString ("adEnable") == "adon") ) {
			//初期状態でアイコンの表示
			IMobileIconParams param = new IMobileIconParams ();
			//親画面(アイコンの表示される画面)でのアイコン行数
			param.iconNumber = 1;
			//アイコンの下に表示される文字のON/OFF
			param.iconTitleEnable = false;
			//アイコン一行あたりのボックス大きさ
			param.iconViewLayoutWidth = size + 5;
			//アイコンのサイズ
			param.iconSize = size;
			adViewid = IMobileSdkAdsUnityPlugin.show( spotid, IMobileSdkAdsUnityPlugin.AdType.Icon, left-4, top, param);
			viewflg = true;
		}
	}

	//表示広告を非表示に
	public void hide(){
		// adViewid stays 0 until show returns an id, so hide does nothing before any ad is
		// displayed.
		if (adViewid != 0) {
			IMobileSdkAdsUnityPlugin.setVisibility (adViewid, false);
		}
	}

	//アウトマチックディスプレイ
	public bool aoutmaticdisplay;
	bool viewflg;
}
