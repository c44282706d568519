/*
 * Plays the stage clear sequence. Start appends the saved stage number to StageName. AnimeStart
 * shows the ad banner when an AdManager exists, marks the stage cleared, keeps the best
 * NekokanGetCnt in PlayerPrefs and plays the clear music. It then starts two coroutines: one posts
 * the stage number to a stats server, and the other animates the logo, one star per count, then
 * the result buttons. That coroutine ends by telling UIManager to run RectangleDisp with "End".
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// クリアアニメーション
/// </summary>
public class Clear : MonoBehaviour {
	//変数
	public UISprite Logo;                                                                               //クリア時にでるクリアロゴ
	public GameObject[] Star;                                                                           //星
	public GameObject LeftContents;                                                                     //リザルトのタイム、スコアの表示
	public GameObject RightContents;                                                                    //リザルトのボタン類
	public GameObject UI;                                                                               //UI全体を取得
	private int StageNo;
	private int Cnt;
	public UILabel StageName;

	void Start()
	{
		// The number is appended to the label's existing text, not substituted for it, so
		// repeating this would add the number again.
		StageName.text += PlayerPrefs.GetInt("StageNo", 1).ToString();
	}
	/// <summary>
	/// クリア画面のアニメーションスタート
	/// </summary>
	/// <param name="NekokanGetCnt">有料ねこの数</param>
	void AnimeStart (int NekokanGetCnt)
	{
		if (Singleton<AdManager>.Instance != null) {    //Android
			Singleton<AdManager>.Instance.AdHideIcon();
			Singleton<AdManager>.Instance.AdShowBanner();
		}

		// Reads 1 when no StageNo is saved, the stage the label shows.
		StageNo = PlayerPrefs.GetInt("StageNo", 1);
		PlayerPrefs.SetString ("ClearStage"+StageNo.ToString(),"clear");					//クリアしたステージ情報を保存
		// Only a higher count is saved; for example, a stored 2 and a new 1 leaves 2, while a new
		// 3 overwrites it.
		if (PlayerPrefs.GetInt ("ClearStar"+StageNo.ToString (), 0) < NekokanGetCnt) {		//ネコ缶の取得数を保存
			PlayerPrefs.SetInt ("ClearStar"+StageNo.ToString (), NekokanGetCnt);
		} 
		AudioController.PlayMusic ("クリア");											//クリアBGMを再生
		StartCoroutine (_AnimeStart (NekokanGetCnt));									//アニメーションの設定
		// StageNo is set above, before this coroutine reads it for the clearstage field.
		StartCoroutine (logToServer());
	}	

	IEnumerator logToServer(){
		WWWForm form = new WWWForm ();
		form.AddField ("myHash", PlayerPrefs.GetString("hash"));
		form.AddField ("os", "android");
		form.AddField ("clearstage", StageNo);
		
		WWW www = new WWW ("http://stats.example/buranyanko/clear_update.php", form);
		
		// The request is awaited, but its response is not read.
		yield return www;		
	}

/// <summary>
/// アニメーション
/// </summary>
/// <param name="NekokanGetCnt">有料ネコの数取得</param>
	IEnumerator _AnimeStart (int NekokanGetCnt)
	{
		this.Logo.enabled = true;                                                                       //クリアロゴ表示
		StageName.enabled = true;
		Go.to (Logo.transform, 0.5f, new GoTweenConfig ()                                               //クリアロゴを画面上部の中心に移動
			.localPosition (new Vector3 (0f, 110f, 0f), false)
			.onComplete (c => {
		}));
		yield return new WaitForSeconds (0.6f);
		// Cnt is a field that starts at 0, so the loop lights Star[0] through Star[NekokanGetCnt -
		// 1]; Star needs at least that many entries.
		while (Cnt < NekokanGetCnt) {                                                                   //有料ネコの数でループ
			Star[Cnt].SetActive (true);
			Go.to (Star[Cnt].transform, 0.15f, new GoTweenConfig ()                                     //星をオンにする
				.scale (new Vector3 (1.1f, 1.1f, 1.0f), false)                                          //大きさを大きくする
				.onComplete (c => {
					Go.to (Star[Cnt].transform, 0.3f, new GoTweenConfig ()                              //星の大きさをもとに戻す
						.scale (Vector3.one, false)
						.onComplete (d => {
							MyException.SetActive(Star[Cnt].transform.FindChild ("Efect"),false);       //星をキラキラさせるエフェクトをオフに
							Star[Cnt].GetComponent<UISprite> ().spriteName = "星4";                     //星を白抜きの星にする
					}));
				})
			);
			yield return new WaitForSeconds (0.7f);
			Cnt++;
		}
		RightContents.SetActive (true);                                                                 //リザルトのボタン類をオンに
	
		bool AdFlg = false;
		// Any stored value other than "adon", including no value, counts as ads being off, and
		// then MoreApp is hidden if found.
		if (PlayerPrefs.GetString ("adEnable") == "adon") {
			AdFlg = true;
		} else {
			AdFlg = false;
		}
	
		if (AdFlg == false && GameObject.Find ("MoreApp")) {                                            //有料版ならMoreAppボタンを非表示にする
			GameObject MoreAppBtn = GameObject.Find ("MoreApp");
			MoreAppBtn.SetActive (false);
		}
		
		// The buttons slide to x 450, then the whole UI slides to x -250, and UIManager is told
		// only after both tweens finish.
		Go.to (RightContents.transform, 0.4f, new GoTweenConfig ()                                      //ボタン類を移動
			.localPosition (new Vector3 (450f, 0f, 0f), false)
			.onComplete (c => {
				Go.to (UI.transform, 0.2f, new GoTweenConfig ()                                         //UI全体を移動
					.localPosition (new Vector3 (-250, 1.0f, 1.0f), false)
					.onComplete (d => { 
						GameObject.Find ("UIManager").SendMessage ("RectangleDisp", "End"); })); }));
	}

}
