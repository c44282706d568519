/*
 * Shows the game over screen. Start appends the saved stage number to StageName, and AnimeStart
 * plays the game over music and starts a coroutine. That coroutine adjusts the scene by the cause,
 * shows and tweens the logo, reveals the buttons and hides MoreApp unless ads are enabled. It then
 * slides the buttons and the whole UI and tells UIManager to run RectangleDisp with "End".
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// ゲームオーバー時の処理を行う
/// </summary>
public class GameOver : MonoBehaviour {

	public UISprite Logo;                                                           // ロゴを入れる場所
	public GameObject LeftContents;                                                 // 遷移するための左のUI
	public GameObject RightContents;                                                // 遷移するための右のUI
	public GameObject UI;                                                           // ゲームオーバー全体のUI
	public UILabel StageName;
	public GameObject Neko;
	public GameObject Dog;
	public GameObject Pic;

	#region 初期化
	void Start()
	{
		StageName.text += PlayerPrefs.GetInt ("StageNo", 1).ToString ();
	}

	/// <summary>
	/// アニメーションスタート
	/// </summary>
	void AnimeStart(string GameoverName)
	{	
		AudioController.PlayMusic("ゲームオーバー");									// BGM再生
		StartCoroutine(_AnimeStart(GameoverName));										// アニメーションを作成
	}

	/// <summary>
	/// アニメーションスタート
	/// </summary>
	IEnumerator _AnimeStart(string GameoverName)
	{
		// For cause "Out", Neko and Dog are hidden, and for "Dog", Pic is hidden; any other string
		// changes neither.
		if (GameoverName == "Out") {
			Neko.SetActive (false);
			Dog.SetActive (false);                                                  // イヌとネコオブジェクトをオフに
		}	
		if (GameoverName == "Dog") {
			Pic.SetActive (false);
		}
		yield return new WaitForSeconds (0.5f);
		Logo.enabled = true;                                                        // ロゴをオンに
		StageName.enabled = true;
		Go.to (Logo.transform, 0.5f, new GoTweenConfig ()                           // ロゴを一定の位置まで移動
			.localPosition (new Vector3 (0f, 140f, 0f), false)
			.onComplete (c => {
			}));
		// The 0.6 s wait lasts 0.1 s longer than the 0.5 s logo tween, so the logo has arrived
		// before the buttons appear.
		yield return new WaitForSeconds (0.6f);                                     // 0.6秒待つ
		RightContents.SetActive (true);                                             // ゲームオーバー時の左右の検査お選択UIをオンに

		bool AdFlg = false;
		if (PlayerPrefs.GetString ("adEnable") == "adon") {
			AdFlg = true;
		} else {
			AdFlg = false;
		}

		if (AdFlg == false && GameObject.Find ("MoreApp")) {                          // もっとアプリゲームのボタンがあった場合
			GameObject MoreAppBtn = GameObject.Find ("MoreApp");
			MoreAppBtn.SetActive (false);                                               // それを非表示にする
		}

		// The sequence matches the clear screen, except that the UI tween lasts 0.18 s instead of
		// 0.2 s.
		Go.to (RightContents.transform, 0.4f, new GoTweenConfig ()                  // 左右の遷移するボタンの移動
			.localPosition (new Vector3 (450f, 0f, 0f), false)
			.onComplete (c => {
				Go.to (UI.transform, 0.18f, new GoTweenConfig ()                    // ボタンを移動させる
				.localPosition (new Vector3 (-250, 1.0f, 1.0f), false)
				.onComplete (d => { GameObject.Find ("UIManager").SendMessage ("RectangleDisp", "End"); })); }));
	}
	#endregion
}
