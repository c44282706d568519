/*
 * Drives a stage's in-game interface: clicks on puzzle pieces before play, pause, speed, menus,
 * sound, ad display, sharing and scene changes. Update raycasts each left click through ZoomCamera
 * and toggles Water, Board and Dog pieces while GimmicFlg is true; GoBtnColliderOff clears that
 * flag and hides every guide, so setup comes first and play second. Update also counts idle time
 * during play and calls RectangleDisp once it reaches the stored wait, and RectangleUnDisp re-arms
 * that. Settings and stage progress go through PlayerPrefs, and speed and play state are written
 * into the shared Manager M.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class UIManager : MonoBehaviour {
	//ほかクラス
	public Manager M;
	public Camera ZoomCamera;
	public GameObject Menu;
	public GameObject Stop;
	public GameObject GoBtn;
	public GameObject StopBtn;
	public GameObject MenuBtn;
	public GameObject SpeedUpBtn;
	public GameObject SpeedDownBtn;
	public GameObject MenuFrame;
	public GameObject GimmicFrame;
	public GameObject TopBtn;
	public GameObject BottomBtn;
	public UISprite SoundBtn;
	public UILabel StageName;
	public UICenterOnChild Child;
	public Transform[] Gimmic;
	/// <summary>
	/// Index of the centred gimmick page; ArrowBtnPush keeps it between 0 and Gimmic.Length - 1 by
	/// hiding the arrow at each end.
	/// </summary>
	private int ScrollCnt = 0;
	private bool SpeedChangeFlg = false;
	/// <summary>
	/// True until GoBtnColliderOff runs; only while it is true do clicks in Update toggle pieces.
	/// </summary>
	private bool GimmicFlg = true;
	public GameObject Rectangle;
	/// <summary>
	/// Seconds of idle play; only a mouse press in Update resets it to 0.
	/// </summary>
	private float rectangledisptime = 0;
	/// <summary>
	/// Idle seconds before the rectangle ad shows, read in Start with a default of 30.
	/// </summary>
	private int rectanglewaittime = 0;
	/// <summary>
	/// Set when the idle rectangle is shown so it shows once; RectangleUnDisp clears it only while
	/// neither Clear nor GameOver is active.
	/// </summary>
	private bool RectangleDispFlg = false;
	public GameObject Clear;
	public GameObject GameOver;

	private int StageNo;
	public GameObject RectangleBG;

	// Use this for initialization
	void Start () {
		// Falls back to stage 1 when nothing is stored, and the number is appended to the label's
		// existing text.
		StageNo = PlayerPrefs.GetInt("StageNo",1);
		StageName.text += StageNo.ToString();
		string SoundFlg = PlayerPrefs.GetString("SoundSwicth","on");
		if (SoundFlg == "off"){
			SoundBtn.spriteName = "ボタン(無音)";
		}
		rectanglewaittime = PlayerPrefs.GetInt("rectanglewaittime",30);
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			rectangledisptime = 0;	//経過時間のリセット
			// 2D画像を見たいので奥行き無限で設定
			Ray ray = ZoomCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			// 画像がなにかとぶつかったら
			if (Physics.Raycast(ray, out hit,Mathf.Infinity)) {
				string name = hit.transform.name;
				if (name == "Water" && GimmicFlg){
					// pos holds the scale before the flip. An old x of 1 becomes -1 and the guide
					// is mirrored to (-1,1,1); any other old x gives the guide a scale of one. The
					// y and z scales are always set to 1.
					Vector3 pos =  hit.transform.gameObject.transform.localScale;
					hit.transform.gameObject.transform.localScale = new Vector3(pos.x * -1,1,1);
					if ((int)pos.x == 1){
						GameObject obj = hit.transform.gameObject;
						GameObject obj2 = obj.transform.FindChild("Gide").gameObject;
						obj2.transform.localScale = new Vector3(-1,1,1);
					}else{
						GameObject obj = hit.transform.gameObject;
						GameObject obj2 = obj.transform.FindChild("Gide").gameObject;
						obj2.transform.localScale = Vector3.one;
					}
				}
				if (name == "Board"&& GimmicFlg){
					//ダンボール切り替え
					tk2dSprite tk = hit.transform.gameObject.GetComponent<tk2dSprite>();
					GameObject obj = tk.gameObject;
					GameObject obj2 = obj.transform.FindChild("GideA").gameObject;
					tk2dSprite tkGide = obj2.GetComponent<tk2dSprite>();
					// Each click swaps between the vertical and horizontal board sprites, and the
					// guide sprite changes with it.
					if (tk.GetCurrentSpriteDef().name == "Board_v"){
						tk.SetSprite("Board_h");
						tkGide.SetSprite("ガイド(ダンボール横)");
					}else{
						tk.SetSprite("Board_v");
						tkGide.SetSprite("ガイド(ダンボール縦)");
					}
					
				}
				if (name == "Dog"&& GimmicFlg){
					//たくへん切り替え
					tk2dSpriteAnimator tk = hit.transform.gameObject.GetComponent<tk2dSpriteAnimator>();
					GameObject obj = tk.gameObject;
					GameObject obj2 = obj.transform.FindChild("GideA").gameObject;
					tk2dSprite Gide = obj2.GetComponent<tk2dSprite>();
					string Anime = string.Empty;
					// The clip cycles down_left, up_left, up_right, down_right and back. These are
					// separate ifs, but IsPlaying reads the current clip, which does not change
					// until Play below, so at most one matches.
					if (tk.IsPlaying("Dog_down_left")){
						Anime = "Dog_up_left";
						Gide.SetSprite("ガイド(犬後)");
						Gide.transform.localScale = new Vector3(-1,1,1);
					}
					if (tk.IsPlaying("Dog_up_left")){
						Anime = "Dog_up_right";
						Gide.SetSprite("ガイド(犬後)");
						Gide.transform.localScale = Vector3.one;
					}
					if (tk.IsPlaying("Dog_up_right")){
						Anime = "Dog_down_right";
						Gide.SetSprite("ガイド(犬前)");
						Gide.transform.localScale = new Vector3(-1,1,1);
					}
					if (tk.IsPlaying("Dog_down_right")){
						Anime = "Dog_down_left";
						Gide.SetSprite("ガイド(犬前)");
						Gide.transform.localScale = Vector3.one;
					}
					tk.Play(Anime);
				}
			}
		}else{
			// Runs only on frames without a new press. Time.deltaTime is scaled, so nothing builds
			// up while paused at timeScale 0. Example: with a wait of 30, the truncated total
			// first reaches 30 after thirty idle seconds, and the flag stops a repeat.
			if (M.AnimeStart && RectangleDispFlg == false){
				rectangledisptime += Time.deltaTime;
				if ((int)rectangledisptime >= rectanglewaittime){
					RectangleDispFlg = true;
					RectangleDisp("Play");
				}
			}
		}
	}
	//広告バナーを表示する
	public void BannerDisp(){
		// The backdrop is turned on even when no AdManager exists.
		RectangleBG.SetActive(true);
		if (Singleton<AdManager>.Instance != null){
			Singleton<AdManager>.Instance.AdHideIcon();
			Singleton<AdManager>.Instance.AdShowBanner();
		}
	}
	//広告レクタングルを表示する
	public void RectangleDisp(string GameState){
		if (GameState == "Play"){
			StartCoroutine(RectangleDispWait(GameState));
		}else{
			// Chance in percent, default 50: the integer Range(0,100) gives 0 to 99, so 50 shows
			// the ad on draws 0 to 49, half the time. The outcome is stored in
			// ResultRectangleDisp.
			int Rectanglevalue = PlayerPrefs.GetInt("rectangledisp",50);
			int num = UnityEngine.Random.Range(0,100);
			if (num < Rectanglevalue){
				StartCoroutine(RectangleDispWait(GameState));
				PlayerPrefs.SetString("ResultRectangleDisp","disp");
			}else{
				PlayerPrefs.SetString("ResultRectangleDisp","undisp");
			}
		}
	}
	//指定秒数待つ(リザルト表示中メッセージを裏に隠す用)
	IEnumerator RectangleDispWait(string GameState){
		// The Play branch shows the ad at once without yielding; any other state first waits half
		// a second of scaled time.
		if (GameState == "Play"){
			if (Singleton<AdManager>.Instance != null){
				Rectangle.SetActive(true);
				Singleton<AdManager>.Instance.AdHideIcon();
				Singleton<AdManager>.Instance.AdShowBigBanner();
			}
		}else{
			yield return new WaitForSeconds(0.5f);
			if (Singleton<AdManager>.Instance != null){
				Rectangle.SetActive(true);
				Singleton<AdManager>.Instance.AdHideBanner();
				Singleton<AdManager>.Instance.AdShowBigBanner();
			}else{
				// Without an AdManager the backdrop is switched off again.
				RectangleBG.SetActive(false);
			}
		}
	}
	//広告レクタングルを非表示にする
	public void RectangleUnDisp(){
		// Does nothing when no AdManager exists. During play it brings the icon back and re-arms
		// the idle rectangle; while Clear or GameOver is shown it restores the banner instead and
		// leaves the flag set.
		if (Singleton<AdManager>.Instance != null){
			Rectangle.SetActive(false);
			if (Clear.activeSelf == false && GameOver.activeSelf == false){
				Singleton<AdManager>.Instance.AdShowIcon();
				RectangleDispFlg = false;
			}else{//クリア表示中の場合はバナー広告を再表示する
				Singleton<AdManager>.Instance.AdShowBanner();
			}
			Singleton<AdManager>.Instance.AdHideBigBanner();
			RectangleBG.SetActive(false);
		}
	}
	//GOボタン=ギミックの削除、プレイ開始
	public void GoBtnColliderOff(){
		AudioController.Play("ミケ通常");		
		AudioController.PlayMusic("プレイ中");
		GimmicFlg = false;
		GoBtn.SetActive(false);
		MenuBtn.SetActive(false);
		StopBtn.SetActive(true);
		SpeedUpBtn.SetActive(true);
		// GameObject.Find returns only active objects, so deactivating each match lets both loops
		// end once every guide is hidden.
		while( GameObject.Find("Gide") ){
			GameObject.Find("Gide").SetActive(false);
		}
		while( GameObject.Find("GideA") ){
			GameObject.Find("GideA").SetActive(false);
		}
		
	}
	//ストップボタンを押したとき
	public void StopBtnDown(){
		AudioController.Play("決定");
		AudioController.StopMusic();
		M.PlayGame = false;
		// A timeScale of 0 freezes scaled time, the idle ad timer included; StopClose and the
		// scene-change methods set it back to 1.
		Time.timeScale = 0f;
		Stop.SetActive(true);

	}
	//ストップ画面を閉じる
	public void StopClose(){
		AudioController.Play("決定");
		AudioController.PlayMusic("プレイ中");
		M.PlayGame = true;
		Time.timeScale = 1f;
		Stop.SetActive(false);	
	}
	//スピード変更をするとき
	public void SpeedChange(){
		AudioController.Play("決定");
		if (SpeedChangeFlg == false){
			M.Speed = 0.03f;
			SpeedChangeFlg = true;
			SpeedUpBtn.SetActive(false);
			SpeedDownBtn.SetActive(true);
		}else{
			M.Speed = 0.02f;
			SpeedChangeFlg = false;
			SpeedUpBtn.SetActive(true);
			SpeedDownBtn.SetActive(false);
		}

		// Boost follows the chosen speed: 0.02 gives 0.03, and 0.03 gives 0.045.
		M.BoostSpeed2 = M.Speed * 1.5f;
	}
	// 「メニュー」ボタンを押したとき
	public void MenuDisp(){
		AudioController.Play("決定");
		Menu.SetActive(true);
		bool onmore = false;
		// Any stored value other than adon, including none, hides the MoreApp object if it is
		// active.
		if (PlayerPrefs.GetString("adEnable") == "adon"){
			onmore = true;
		}else{
			onmore = false;
		}
		if (!onmore){
			if (GameObject.Find("MoreApp")){
				GameObject.Find("MoreApp").SetActive(false);
			}
		}
	}
	//メニュー閉じる
	public void MenuUnDisp(){
		//ギミックの説明画面が開いているときは閉じる
		AudioController.Play("決定");
		if (GimmicFrame.activeSelf){
			MenuFrame.SetActive(true);
			GimmicFrame.SetActive(false);
			Child.CenterOn(Gimmic[0]);
			// Centring, the counter and the arrow buttons are reset together so they stay in step
			// with the shown page.
			ScrollCnt = 0;//スクロールの位置を一番上にする
			TopBtn.SetActive(false);
			BottomBtn.SetActive(true);
		}else{
			Menu.SetActive(false);			
		}
	}
	//音のオンオフ切り替え
	public void SoundOnOff(){
		AudioController.Play("決定");
		string SoundFlg = PlayerPrefs.GetString("SoundSwicth","on");
		// When sound is turned back on, the press sound above played at volume 0, so it plays
		// again once the volumes return to 1, along with the waiting music.
		if (SoundFlg == "on"){
			AudioController.GetCategory("BGM").Volume = 0f;
			AudioController.GetCategory("SE").Volume = 0f;
			SoundBtn.spriteName = "ボタン(無音)";
			SoundBtn.GetComponent<UIButton>().normalSprite = "ボタン(無音)";
			SoundFlg = "off";
		}else{
			AudioController.GetCategory("BGM").Volume = 1f;
			AudioController.GetCategory("SE").Volume = 1f;
			AudioController.PlayMusic("待機");
			AudioController.Play("決定");
			SoundBtn.spriteName = "ボタン(音)";
			SoundBtn.GetComponent<UIButton>().normalSprite = "ボタン(音)";
			SoundFlg = "on";
		}
		// The choice persists; Start reads it back only to pick the button sprite.
		PlayerPrefs.SetString("SoundSwicth",SoundFlg);
	}
	//ギミックの説明画面に移行する
	public void GimmicDisp(){
		AudioController.Play("決定");
		MenuFrame.SetActive(false);
		GimmicFrame.SetActive(true);
	}
	//ギミックの説明のスクロールを一つ上、下に移動する
	public void ArrowBtnPush(string name){
		AudioController.Play("決定");
		// Example with four pages: three Bottom presses take the count 0, 1, 2, 3 and hide
		// BottomBtn at 3, and a Top press then shows it again. Hiding the arrows at the ends keeps
		// the index inside Gimmic.
		if (name == "BottomBtn"){
			ScrollCnt = ScrollCnt + 1;
			if (ScrollCnt == Gimmic.Length - 1){
				BottomBtn.SetActive(false);
			}
			if (TopBtn.activeSelf == false){
				TopBtn.SetActive(true);
			}
		}
		if (name == "TopBtn"){
			ScrollCnt = ScrollCnt - 1;
			if (ScrollCnt == 0){
				TopBtn.SetActive(false);
			}
			if (BottomBtn.activeSelf == false){
				BottomBtn.SetActive(true);
			}
		}
		Child.CenterOn(Gimmic[ScrollCnt]);
	}
	//LINEボタンを押したとき
	public void LinePush(string name){
		AudioController.Play("決定");
		// The digits after the first seven characters of the button name pick the message; a
		// non-numeric remainder makes int.Parse throw.
		int no = int.Parse(name.Substring(7));
		StartCoroutine(Line(no));
	}
	IEnumerator Line(int no) {
		string getMessageUrl = Constans.LINEURL;
		WWWForm form = new WWWForm ();
		// The server gets the message number, the stage, and the stored stars for that stage (0 if
		// none), and returns the text to share.
		form.AddField("com", no);
		form.AddField("stage",StageNo);
		form.AddField("point", PlayerPrefs.GetInt("ClearStar" + StageNo.ToString(),0));
		WWW http = new WWW (getMessageUrl,form);
		yield return http;
		// The returned text is URL-escaped into a LINE message address and opened outside the
		// game.
		string url = "http://line.me/R/msg/text/?" + WWW.EscapeURL(http.text);
		Application.OpenURL(url);
	}
	//ツイートボタンを押したとき
	public void Tweeter(string name){
		AudioController.Play("決定");
		// Same as LinePush, except the number starts after eight characters.
		int no = int.Parse(name.Substring(8));
		StartCoroutine(Tweet(no));
	}
	IEnumerator Tweet(int no) {
		string getMessageUrl = Constans.TwitterURL;
		WWWForm form = new WWWForm ();
		form.AddField("com", no);
		form.AddField("stage",StageNo);
		form.AddField("point", PlayerPrefs.GetInt("ClearStar" + StageNo.ToString(),0));
		WWW http = new WWW (getMessageUrl,form);
		yield return http;
		// Twitter intent address; the server's reply is escaped into its text parameter.
		string format = "https://twitter.com/intent/tweet?&text={0}";
		string url = string.Format (format, WWW.EscapeURL (http.text));
		Application.OpenURL (url);
	}
	//不具合報告ボタンを押したとき
	public void Report(){
		AudioController.Play("決定");
		string address = "bugreport@app-server.example";
		string subject = "ブラにゃんこ：不具合報告";		
		// EscapeURL writes spaces as plus signs, which mail clients do not read as spaces, so they
		// become %20; the version is appended after escaping.
		subject = WWW.EscapeURL(subject).Replace("+", "%20");		
		subject += "ver" + Constans.Version;
		
		Application.OpenURL("mailto:" + address + "?subject=" + subject);
	}
	//レビューボタンを押したとき
	public void Review(){
		AudioController.Play("決定");
		// An empty string is opened if no review address has been stored.
		string UrlAndroid = PlayerPrefs.GetString("reviewurl");
		Application.OpenURL(UrlAndroid);
	}
	//次のステージへ
	public void NextScene() {
		AudioController.Play("決定");
		M.StageNo++;
		// Stages 11 and 21 switch the display size to M and L; other stages keep the current size.
		// At 31, past the last stage, it goes to stage select without saving the number. Otherwise
		// progress is saved and the scene reloads, so Start reads the new number.
		if (M.StageNo == 11){
			M.DisplaySize = "M";
		}
		if (M.StageNo == 21){
			M.DisplaySize = "L";
		}
		if (M.StageNo == 31){
			SceneManager.LoadScene("StageSelect");
			return;
		}
		PlayerPrefs.SetInt("StageNo",M.StageNo);
		PlayerPrefs.SetString("DisplaySize",M.DisplaySize);
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}
	//ステージセレクト画面に戻る
	public void StageSelect() {
		// timeScale survives a scene load, so it is reset here in case the game was left paused at
		// 0.
		PlayerPrefs.SetString("ScreenChange","GameMain");
		Time.timeScale = 1f;
		AudioController.Play("決定");
		SceneManager.LoadScene("StageSelect");
	}
	//タイトル画面に戻る
	public void TitleScene() {
		Time.timeScale = 1f;
		AudioController.Play("決定");
		SceneManager.LoadScene("Title");
	}
	//おすすめアプリ画面へ移動する
	public void OnMoreScene(){
		// Reloads the current scene; the only thing set beforehand is the stored OnMoreScene flag.
		PlayerPrefs.SetString("OnMoreScene","ok");
		Time.timeScale = 1f;
		AudioController.Play("決定");
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}
}
