/*
 * Shows an i-mobile inline ad from three fixed ID strings when Start runs. It registers the spot,
 * reports the page start, then displays a Banner5 ad centred horizontally and vertically.
 */
using UnityEngine;
/* =================================================
 imobileAd.cs
 >>>note<<<このスクリプトはメディエーションの為の雛形スクリプトです(imobile表示時の実装例)

 ・メディエーション時には、スポットIDの別、メディエーションを行うネットワークを表示する部分のみ

 $Date=2015/12/02
 ====================================================== */
public class imobileAd : MonoBehaviour {
	private string publisherid = "PUBLISHER_ID";  //--パブリッシャーIDを設定（アイモバイル発行の番号）--//
	private string mediaid = "MEDIA_ID";     //--メディアIDを設定（アイモバイル発行の6桁の番号）--//
	//--/設定-------------------------/--//
    private string spotid = "SPOT_ID";      //--スポットIDを設定（アイモバイル発行の6桁の番号）--//
    //--/ここまで-------------------------/--//

    void Start ()
    {
		// The same spotid links register, start and show, and the calls run in that order.
		IMobileSdkAdsUnityPlugin.registerInline (publisherid, mediaid, spotid);  //--アプリ起動時に、上で設定したIDを使って、広告エリアを初期化--//
		IMobileSdkAdsUnityPlugin.start (spotid);       //--ページが表示されたことを計測タグに送信--//

		//--広告を表示する--//
		IMobileSdkAdsUnityPlugin.show( 
			spotid,    //--広告のスポットID--//
			IMobileSdkAdsUnityPlugin.AdType.Banner5, //--広告タイプを設定--//
			IMobileSdkAdsUnityPlugin.AdAlignPosition.Center,    //--広告表示の水平位置を設定（Left：左、Center：中央、Right：右）--//
			IMobileSdkAdsUnityPlugin.AdValignPosition.Middle    //--広告表示の垂直位置を設定--//
		);
    }

    void Update ()
    {
    }

    public void show ()
    {
    }

    public void hide ()
    {
    }
}
