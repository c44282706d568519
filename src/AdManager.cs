/*
 * Shows, hides and chooses ads at runtime from mode strings kept in PlayerPrefs. Awake runs in a
 * fixed order: it caches the "imobile" components, measures the display once, reads "adEnable"
 * into AdFlg, and then runs AdControllStart. For each enabled kind of ad, AdControllStart reads
 * its mode and runs a controller. The controller keeps the nend placeholder object for the "nend"
 * mode and destroys it for the other modes. The public Show/Hide methods later switch on the same
 * cached mode strings. Touch input and OnApplicationPause trigger the offer wall and the
 * interstitial, each chosen by its own PlayerPrefs key.
 */
using UnityEngine;

/// <summary>
/// Shows and hides ads from several networks according to mode strings stored in PlayerPrefs. Every
/// Show and Hide call does nothing unless ads are enabled and that kind of ad is enabled in the
/// inspector; the banner's also need its nend placeholder to have been found.
/// </summary>
public class AdManager : Singleton<AdManager>
{
	/// <summary>
	/// When true, OnGUI draws the stored ad settings and display values as a column of labels, so
	/// they can be checked on a device.
	/// </summary>
	public bool  DebugMode =  false ;

	private AndroidJavaClass  plugin ;

	/// <summary>
	/// Inspector switches for each kind of ad. AdControllStart reads that kind's mode and runs its
	/// controller only when the switch and AdFlg are both true.
	/// </summary>
	public bool IconControll = false;
	public bool BannerControll = false;
	public bool BigBannerControll = false;
	/// <summary>
	/// Names of scene objects. The icon name is looked up to retag the icon base, and each name is
	/// passed on to its web view component.
	/// </summary>
	public string TargetIconBaseName ;
	public string TargetBannerBaseName ;
	public string TargetBigBannerBaseName ;


	GameObject MoreAppBtn ;
	GameObject TargetIconBase ;
	GameObject TargetBannerBase ;

	GameObject TargetBigBannerBase ;

	AdWebViewIcon adwebviewicon ;


	NendAdIcon nendadicon ;


	NendAdBanner nendadbanner ;
	NendAdBanner nendadbanner2 ;

	NendAdBanner nendmiddlebanner ;


	NendAdBanner nendbigbanner;

	imobileBanner imobilebanner ;
	imobileBigBanner imobilebigbanner ;
	imobileIcon imobileicon ;
	imobileWall imobilewall ;

	AdWebViewBanner adwebviewbanner ;
	AdWebViewBanner adwebviewfeverbanner ;
	AdWebViewBanner adwebviewbigbanner ;
	/// <summary>
	/// Copied once in Awake from whether "adEnable" equals "adon". The Show/Hide methods test this
	/// cached value, so they do not see a later change to the pref.
	/// </summary>
	bool AdFlg = false ;
	/// <summary>
	/// Set only when the nend placeholder existed at startup. BannerOnFlg gates the banner
	/// Show/Hide methods, which guarantees that BannerController has run and fetched its components
	/// first.
	/// </summary>
	bool IconOnFlg = false ;
	bool BannerOnFlg = false ;
	bool BigBannerOnFlg = false ;
	string BannerMode ;
	string TitleBannerMode ;
	string ResultBannerMode ;
	string BigBannerMode;
	string IconadMode;
	string bannerpos;



	/// <summary>
	/// The "imobile" components are cached before any mode logic runs, because SceanMove and the
	/// big banner methods call them through these fields without looking them up again.
	/// </summary>
	void Awake(){


		if(GameObject.Find("imobileBanner"))
		{
			imobilebanner =  GameObject.Find("imobileBanner").GetComponent<imobileBanner>();

		}
		if(GameObject.Find("imobileBigBanner"))
		{
			imobilebigbanner =  GameObject.Find("imobileBigBanner").GetComponent<imobileBigBanner>();

		}	
		if(GameObject.Find("imobileIcon"))
		{
			imobileicon =  GameObject.Find("imobileIcon").GetComponent<imobileIcon>();

		}

		// GetDispInfo writes "Dpi" only on its success path. The measurement therefore repeats on
		// later wakes until a value has been stored.
		if(!PlayerPrefs.HasKey("Dpi"))
		{
			GetDispInfo();
		}

		if(PlayerPrefs.GetString("adEnable") == "adon"){
			AdFlg = true;
		}else{
			AdFlg = false;
		
		}
		// The button is deactivated when ads are off, so its collider cannot be hit by the raycast
		// in Update.
		if(!AdFlg && GameObject.Find("MoreApp")){
			MoreAppBtn = GameObject.Find("MoreApp");
			MoreAppBtn.SetActive(false);
		}

		AdControllStart();
	}
	/// <summary>
	/// Each controller calls GetComponent on its placeholder without a null check. That is why each
	/// controller runs only after GameObject.Find has confirmed that the placeholder exists.
	/// </summary>
	void AdControllStart(){


			if(IconControll && AdFlg){
			IconadMode = PlayerPrefs.GetString("IconadMode");

			if(GameObject.Find("AdNendIcon") != null){
				IconOnFlg = true;
				IconController();
			}
		}
		bannerpos = PlayerPrefs.GetString("BannerPos");
		if(BannerControll && AdFlg){
			BannerMode = PlayerPrefs.GetString("BannerMode");
			TitleBannerMode = PlayerPrefs.GetString("TitleBannerMode");
			ResultBannerMode = PlayerPrefs.GetString("ResultBannerMode");
			if(GameObject.Find("NendAdBanner") != null){
				BannerOnFlg = true;
				BannerController();
			}
		}
		if(BigBannerControll && AdFlg){
			BigBannerMode = PlayerPrefs.GetString("BigBannerMode");
			if(GameObject.Find("AdNendBigBanner") != null){
				BigBannerOnFlg = true;
				BigBannerController();
			}
		}
	}


	void Start(){
		plugin = new AndroidJavaClass("com.app.supp.ixdara.AdcropsCustomizeDemoActivity");
	}

	// Update is called once per frame
	void Update () {

		// Reacts only to the first touch, at the moment it is released. The ray is cast from the
		// main camera and needs a collider on an object named exactly "MoreApp".
		if(Input.touchCount != 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				
				Ray ray = Camera.main.ScreenPointToRay( Input.GetTouch(0).position );
				RaycastHit hit;
				if ( Physics.Raycast ( ray, out hit, Mathf.Infinity) && hit.transform != null) {
					
					switch(hit.transform.name)
					{
					case "MoreApp":
						Debug.Log("MoreApp == ON");
						MoreApp();
						break;
					
					}
				}
			}
		}

	}

	/// <summary>
	/// Picks the offer wall from the "WallMode" pref. A value that matches no case leaves the
	/// switch without any action.
	/// </summary>
	public void MoreApp(){
		switch(PlayerPrefs.GetString("WallMode")){
		// The "gamefeat" and "appp" cases pass the current Unity activity to a static Java method,
		// because those walls open from that activity.
		case "gamefeat":
			//GameFeatの表示
			AndroidJavaClass gamefeat = new AndroidJavaClass("jp.basicinc.gamefeat.android.sdk.controller.GameFeatAppController");
			AndroidJavaClass jc4 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject obj4 = jc4.GetStatic<AndroidJavaObject>("currentActivity");
			gamefeat.CallStatic("show", obj4);

			break;

		case "imobile":
			// Reaches the wall component by SendMessage on the object named "imobileWall" rather
			// than through a cached field.
			if(GameObject.Find("imobileWall")){
				GameObject.Find("imobileWall").SendMessage ("show");
			}
			Debug.Log("AdManager__Imobile==wall==ON");
			break;
		case "adcrops":
			//アドクロスの起動
			AndroidJavaClass adcropsclass = new AndroidJavaClass("com.app.supp.ixdara.AdcropsCustomizeDemoActivity");
			adcropsclass.CallStatic("adcrops");
			break;

		case  "appp":
			AndroidJavaClass appwallclass = new AndroidJavaClass("com.amoad.amoadsdk.unity.WallPlugin");
			AndroidJavaClass jc3 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject obj3 = jc3.GetStatic<AndroidJavaObject>("currentActivity");
			appwallclass.CallStatic("showWall", obj3);

			break;
			

		}

	}
	/// <summary>
	/// Pause is false when the app returns to the foreground, so each resume attempts an
	/// interstitial.
	/// </summary>
	void OnApplicationPause( bool Pause ){
		if( ! Pause) { InterstitialShow(); }
}

	/// <summary>
	/// Reads "adEnable" from PlayerPrefs directly instead of using AdFlg, so this check follows the
	/// current value of the pref.
	/// </summary>
	public void InterstitialShow(){
		if(PlayerPrefs.GetString("adEnable") == ("adon")){
		switch(PlayerPrefs.GetString("Interstitialmode")){

		case "imobile":
		if(GameObject.Find("imobileInterstitial")){
				GameObject.Find("imobileInterstitial").SendMessage ("show");
		}
		break;
		case "goodad":
			Debug.Log("Interstitial---Goodad--show");
			AndroidJavaClass goodadclass = new AndroidJavaClass("jp.actkey.goodad.goodadunity");
			AndroidJavaClass jc3 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject obj3 = jc3.GetStatic<AndroidJavaObject>("currentActivity");
			goodadclass.CallStatic("goodadon",obj3);
			
			break;
		default:

			Debug.Log("Interstitial---imobile--show");
			break;

		}
		}
	}

	/// <summary>
	/// The nend component is fetched before the switch for every mode. In the "imobile" and
	/// "webview" modes the placeholder is then destroyed, and the Show/Hide methods call
	/// nendadbanner only in the "nend" mode. The "webview" mode requires an object named
	/// "AdWebViewBanner" in the scene.
	/// </summary>
	public void BannerController(){
		nendadbanner = GameObject.Find("NendAdBanner").GetComponent<NendAdBanner>();
		switch (BannerMode) {
		case "nend":
			//バナーnend表示
			Debug.Log ("AdManager__NEND_Banner_ON");
			break;
				
		case "imobile":
			//バナーimobile表示
			Debug.Log ("AdManager__imobile_Banner_ON");
			Destroy(GameObject.Find("NendAdBanner"));
			break;
				
		case "webview":
					//バナーwebview表示
			Debug.Log ("AdManager__WebView_Banner_ON");
			Destroy(GameObject.Find("NendAdBanner"));
			adwebviewbanner = GameObject.Find("AdWebViewBanner").GetComponent<AdWebViewBanner> ();
			adwebviewbanner.WebViewBannerDisp (TargetBannerBaseName);
			break;		
		}
	}

	/// <summary>
	/// Follows the same pattern as BannerController for the big banner. The "webview" mode requires
	/// an object named "AdWebViewBigBanner" in the scene.
	/// </summary>
	public void BigBannerController(){
		nendbigbanner = GameObject.Find("AdNendBigBanner").GetComponent<NendAdBanner>();
		switch (BigBannerMode) {
		case "nend":
			//BigBannerController1 nend表示
			Debug.Log ("AdManager__NEND_BigBanner_ON");
			break;
			
		case "imobile":
			//BigBannerController1 imobile表示
			Debug.Log ("AdManager__imobile_BigBanner_ON");
			Destroy(GameObject.Find("AdNendBigBanner"));
			break;
			
		case "webview":
			//BigBannerController1 webview表示
			Debug.Log ("AdManager__WebView_BigBanner_ON");
			Destroy(GameObject.Find("AdNendBigBanner"));
			adwebviewbigbanner = GameObject.Find("AdWebViewBigBanner").GetComponent<AdWebViewBanner> ();
			adwebviewbigbanner.WebViewBannerDisp (TargetBigBannerBaseName);
			break;		
		}
	}

	/// <summary>
	/// TargetIconBase is set only when an object with TargetIconBaseName is found. The "webview"
	/// branches skip the web icon without it. Each tag assigned here must already be defined in the
	/// project's tag list, or Unity throws.
	/// </summary>
	public void IconController(){

			if(TargetIconBaseName != null){

				if(GameObject.Find(TargetIconBaseName)){
					TargetIconBase = GameObject.Find(TargetIconBaseName);
					Debug.Log("AdManager__"+TargetIconBaseName+" == Find == OK");
				}

			nendadicon = GameObject.Find("AdNendIcon").GetComponent<NendAdIcon>();
				Debug.Log("AdManager__IconAdMode"+PlayerPrefs.GetString("IconadMode"));
			switch(IconadMode){
				case"nend":
				//アイコンNend表示
					Debug.Log("AdManager__NendIconOn");
					break;
				case"imobile":
					//アイコンimobile表示
					if(GameObject.Find("AdNendIcon")){
						Destroy(GameObject.Find("AdNendIcon"));
					}
					if(GameObject.Find("AdNendIcon2")){
						Destroy(GameObject.Find("AdNendIcon2"));
					}
					if(GameObject.Find("AdNendIcon3")){
						Destroy(GameObject.Find("AdNendIcon3"));
					}
					Debug.Log("AdManager__ImobileIconOn");
					break;
				case"webview":
					//アイコンwebview表示 (ベースが無ければnendのみ)
					if(TargetIconBase){
					TargetIconBase.tag = "webicon";
					adwebviewicon = GameObject.Find("AdWebViewIcon").GetComponent<AdWebViewIcon>();
					adwebviewicon.WebIconDisp(TargetIconBaseName);
					}
					Debug.Log("AdManager__WebIconOn");
					break;
				// Random.Range(0,3) with ints excludes the upper bound, so each of 0, 1 and 2 is
				// picked with equal chance. IconadMode stays "rand", so AdShowIcon and AdHideIcon
				// take their default branch for this mode.
				case"rand":
					int random = UnityEngine.Random.Range(0,3);
					switch(random){
					case 0:
						if(TargetIconBase) TargetIconBase.tag = "Adicon2";
						Debug.Log("AdManager__NendIconOn");

						break;
					case 1:
						if(TargetIconBase) TargetIconBase.tag = "imobicon";
						Debug.Log("AdManager__ImobileIconOn");
						break;
					case 2:
						if(TargetIconBase){
						TargetIconBase.tag = "webicon";
						adwebviewicon = GameObject.Find("AdWebViewIcon").GetComponent<AdWebViewIcon>();
						adwebviewicon.WebIconDisp(TargetIconBaseName);
						}
						Debug.Log("AdManager__WebIconOn");
						break;
						
					}

							break;		
				// A missing or unknown mode gets the same "Adicon2" tag as case 0 of "rand".
				default:
						if(TargetIconBase) TargetIconBase.tag = "Adicon2";
						Debug.Log("AdManager__NendIconOn");
						break;
				}

			}
		else{
				Debug.Log("TargetIconBaseName==Null!!");
			
			}
	}




	public void AdShowBanner(){

		if(AdFlg == true && BannerOnFlg == true){
			switch(BannerMode){
			case"nend":
				nendadbanner.Show();
				break;		
			case"imobile":
				//imobilebanner表示
					
				break;
			case"webview":
				//webviewbanner表示
				adwebviewbanner.VisibilityOn();
				break;
			default:
				break;
			}
		}

		}

	public void AdShowBigBanner(){
		
		if(AdFlg == true && BigBannerControll == true){
			switch(BigBannerMode){
			case"nend":
				nendbigbanner.Show();
				break;		
			case"imobile":
					//imobileBigbanner表示
				imobilebigbanner.show();
					
				break;
			case"webview":
				//webviewBigbanner表示
				adwebviewbigbanner.VisibilityOn();
				break;
			default:
				break;
			}
		}
		
	}

	/// <summary>
	/// The "webview" mode shows the nend icon as well as the web icon. The web icon exists only if
	/// TargetIconBase was found in IconController.
	/// </summary>
	public void AdShowIcon(){
		
		if(AdFlg == true && IconControll == true){
			switch(IconadMode){
			case"nend":
						nendadicon.Show();
				break;		
			case"imobile":
				if(this.imobileicon != null){
				imobileicon.show();
				}
				break;
			case"webview":

					nendadicon.Show();
					
						if(adwebviewicon) adwebviewicon.VisibilityOn();
				
				break;
			default:
				break;
			}
		}
		
	}
	/// <summary>
	/// Along with the Title and Result variants below, this method is gated on BannerOnFlg. Each
	/// one picks its hide call from a different pref key: BannerMode, TitleBannerMode or
	/// ResultBannerMode.
	/// </summary>
	public void AdHideBanner(){
		
		if(AdFlg == true && BannerOnFlg == true){
			Debug.Log("BannerMode == "+BannerMode);
			switch(BannerMode){
			case"nend":
				nendadbanner.Hide();
				break;		
			case"imobile":
					
				break;
			case"webview":
				adwebviewbanner.VisibilityOff();
				break;
			default:
				break;
			}
		}
		
	}

	public void TitleAdHideBanner(){
		
		if(AdFlg == true && BannerOnFlg == true){

			Debug.Log("TitleBannerMode == "+TitleBannerMode);
			switch(TitleBannerMode){
			case"nend":
				nendadbanner.Hide();
				break;		
			case"imobile":
					
				break;
			case"webview":
				adwebviewbanner.VisibilityOff();
				break;
			default:
				break;
			}
		}
		
	}
	public void ResultAdHideBanner(){
		
		if(AdFlg == true && BannerOnFlg == true){
			
			Debug.Log("ResultBannerMode == "+ResultBannerMode);
			switch(ResultBannerMode){
			case"nend":
				nendadbanner.Hide();
				break;		
			case"imobile":
					
				break;
			case"webview":
				adwebviewbanner.VisibilityOff();
				break;
			default:
				break;
			}
		}
		
	}

	/// <summary>
	/// In the "imobile" mode the object is destroyed as well as hidden, so it no longer exists in
	/// the scene after this call.
	/// </summary>
	public void AdHideBigBanner(){
		
		if(AdFlg == true && BigBannerControll == true){
			Debug.Log("BigBannerMode == "+BigBannerMode);
			switch(BigBannerMode){
			case"nend":
				nendbigbanner.Hide();
				break;		
			case"imobile":
				imobilebigbanner.hide();
					Destroy(GameObject.Find("imobileBigBanner"));
					
				break;
			case"webview":

				adwebviewbigbanner.VisibilityOff();

				break;
			default:
				break;
			}
		}
		
	}

	public void AdHideIcon(){
		
		if(AdFlg == true && IconControll == true){
			Debug.Log("IconadMode == "+IconadMode);
			switch(IconadMode){
			case"nend":

					nendadicon.Hide();
				break;		
			case"imobile":
				if(imobileicon){
				imobileicon.hide();
				}
					
				break;
			case"webview":
					nendadicon.Hide();
						if(adwebviewicon) adwebviewicon.VisibilityOff();
				break;
			default:
					
				break;
			}
		}
		
	}

	/// <summary>
	/// Removes i-mobile ad objects before a scene change. Each check keys off its own mode. Only
	/// the banner removal runs when ads are off.
	/// </summary>
	public void SceanMove(){
		//シーンが変わったとき、バナーやアイコンを削除
		Debug.Log("SceanMove");

		//イモバイルバナー削除。
		if(PlayerPrefs.GetString("BannerMode") == "imobile")
		{
			// The cached component is used here, so the object must already have existed when
			// Awake ran.
			if(GameObject.Find("imobileBanner"))
			{
				Debug.Log("imobileadbanner ==> Hide");
				imobilebanner.hide();
				Destroy( GameObject.Find("imobileBanner"));
				
			}
		}
		if(AdFlg == true)
		{
			if(PlayerPrefs.GetString("BigBannerMode") == "imobile"){
			if(GameObject.Find("imobileBigBanner"))
			{
				Debug.Log("imobileadbanner ==> Hide");
					imobilebigbanner.hide();
				Destroy( GameObject.Find("imobileBigBanner"));
				
			}
		}
			if(PlayerPrefs.GetString("IconadMode") == "imobile"){
			if(GameObject.Find("imobileIcon"))
				{
					Debug.Log("imobileIcon ==> Hide");
					imobileicon.hide();
					Destroy( GameObject.Find("imobileIcon"));
					
				}
		}

		}

	}


	public void IconDestroy(){
	}

	/// <summary>
	/// Maps the Android density bucket to two ratios: ratio is about 160/dpi and webratio is
	/// dpi/160. For example, 320 gives 0.5 and 2.0, and 120 gives 1.333 and 0.75. Densities outside
	/// the five listed cases, such as 213 or 640, get 1.0 for both.
	/// </summary>
	private void GetDispInfo()
	{
		float webratio;
		float ratio;
		
		AndroidJavaObject metrics = new AndroidJavaObject ("android.util.DisplayMetrics");
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject> ("currentActivity");
		
		if (activity == null) {
			Debug.Log ("dev_Activity object no found!");
		}
		
		AndroidJavaObject windowManager =	activity.Call<AndroidJavaObject> ("getWindowManager");
		
		if (windowManager == null) {
			Debug.Log ("dev_Window Manager object not found!");
		}
		
		AndroidJavaObject defaultDisplay =	windowManager.Call<AndroidJavaObject> ("getDefaultDisplay");
		
		if (defaultDisplay == null) {
			Debug.Log ("dev_Display object not found!");
		}
		
		if (activity != null && windowManager != null && defaultDisplay != null) {
			defaultDisplay.Call ("getMetrics", metrics);
			int dpi = metrics.Get<int> ("densityDpi");


			switch (dpi) {
			case 120:
				ratio = 1.333f;
				webratio = 0.75f;
				break;
			case 160:
				ratio = 1.0f;
				webratio = 1.0f;
				break;
			case 240:
				ratio = 0.666f;
				webratio = 1.5f;
				break;
			case 320:
				ratio = 0.5f;
				webratio = 2.0f;
				break;
			case 480:
				ratio = 0.333f;
				webratio = 3.0f;
				break;
			default:
				ratio = 1.0f;
				webratio = 1.0f;
				break;
			}

			PlayerPrefs.SetInt ("Dpi", dpi);

			PlayerPrefs.SetFloat ("DpiRatio", ratio);
			PlayerPrefs.SetFloat ("WebDpiRatio", webratio);
			//Platformを取得
			int w = metrics.Get<int> ("widthPixels");
			int h = metrics.Get<int> ("heightPixels");
			float xdpi = metrics.Get<float> ("xdpi");
			float ydpi = metrics.Get<float> ("ydpi");
			
			// Converts pixels to inches on each axis and takes the diagonal. For example,
			// 1080×1920 at 440 dpi gives 2.45 and 4.36 inches and a diagonal of about 5.0, which
			// is stored as "Mobile". Only diagonals above 6.5 inches count as "Tablet".
			float widthInch = w / xdpi;
			float heightInch = h / ydpi;
			
			double displayInch = Mathf.Sqrt (widthInch * widthInch + heightInch * heightInch);
			
			
			if (displayInch > 6.5) {
				PlayerPrefs.SetString ("Device", "Tablet");
			} else {
				PlayerPrefs.SetString ("Device", "Mobile");			
			}

		}else{		
			return;
		}

	}

	/// <summary>
	/// Stacks nine labels 60 px apart from y=50, each 300 px wide and centered horizontally. On a
	/// 1080 px wide screen x is 390, and the last label sits at y=530.
	/// </summary>
	void OnGUI() {
		if(DebugMode)
		{
			GUIStyle TestStyle = new GUIStyle();
			TestStyle.fontSize = 25; 
			TestStyle.alignment = TextAnchor.MiddleCenter;         
			TestStyle.normal.textColor = Color.white;
			TestStyle.wordWrap = true;

			float boxHeight = 60;
			float boxWidth = 300;
			//window内のboxサイズ
			var boxHeightInBox = 40;
			
			//最初の位置
			var yone = 50;
			var y = yone;
			var x = Screen.width/2 - boxWidth/2;
			
			//ラベル
			GUI.Label(new Rect(x, y, boxWidth, boxHeightInBox), "adEnable == " + PlayerPrefs.GetString("adEnable"),TestStyle);
			y += (int)boxHeight;
			GUI.Label(new Rect(x, y, boxWidth, boxHeightInBox), "bannermode == " + PlayerPrefs.GetString("BannerMode"),TestStyle);
			y += (int)boxHeight;
			GUI.Label(new Rect(x, y, boxWidth, boxHeightInBox), "bigbannermode == " + PlayerPrefs.GetString("BigBannerMode"),TestStyle);
			y += (int)boxHeight;
			GUI.Label(new Rect(x, y, boxWidth, boxHeightInBox), "iconadmode == " + PlayerPrefs.GetString("IconadMode"),TestStyle);
			y += (int)boxHeight;
			GUI.Label(new Rect(x, y, boxWidth, boxHeightInBox), "wallmode == " + PlayerPrefs.GetString("WallMode"),TestStyle);
			y += (int)boxHeight;
			
			GUI.Label(new Rect(x, y, boxWidth, boxHeightInBox), "Dpi == " + PlayerPrefs.GetInt("Dpi"),TestStyle);
			y += (int)boxHeight;
			GUI.Label(new Rect(x, y, boxWidth, boxHeightInBox), "DpiRatio == " + PlayerPrefs.GetFloat("DpiRatio"),TestStyle);
			y += (int)boxHeight;
			GUI.Label(new Rect(x, y, boxWidth, boxHeightInBox), "WebDpiRatio == " + PlayerPrefs.GetFloat("WebDpiRatio"),TestStyle);
			y += (int)boxHeight;
			
			GUI.Label(new Rect(x, y, boxWidth, boxHeightInBox), "Device == " + PlayerPrefs.GetString("Device"),TestStyle);
			y += (int)boxHeight;
			
		}
	}
	
} 
