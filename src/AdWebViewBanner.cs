/*
 * Shows an ad page in a web view placed over a tk2d sprite, named by the caller. Start passes
 * "BannerBase". When "adEnable" is "adon" but the matching mode is not "webview", the object
 * disables itself. Otherwise the URL is picked by this object's name, a view is created, and
 * margins are set from the sprite's untrimmed bounds scaled by 0.5 × WebDpiRatio. The BannerSize
 * and DisplayPosition fields choose how the margins are set. The margin fields keep their values
 * between steps of one call.
 */
using UnityEngine;

public class AdWebViewBanner : MonoBehaviour {
	enum BannerSize{
		SIZE_320x50 = 0,
		SIZE_300x250 = 1,
	}

	enum DisplayPosition{
		Top_Center = 0,
		Bottom_Center = 1,
		Custom = 2,
	}

	[SerializeField] BannerSize bannersize;
	[SerializeField] DisplayPosition displayposition;

	public bool automaticDisplay;

    string UrlAdWebViewBanner;
	WebViewObject webViewObjectBanner;

	


	/// <summary>
	/// bottom stays 0 unless a Top_Center or Custom case sets it. Bottom_Center relies on that 0 to
	/// pin the view to the screen's lower edge.
	/// </summary>
	int BannerSize_Y;
		int BannerSize_x;
		int left;
		int top;
		int right;
		int bottom;


		GameObject AdWebViewBannerBase;

	// Use this for initialization

	void Awake(){
	}

	void Start () {
		WebViewBannerDisp ("BannerBase");
	}

	public void WebViewBannerDisp (string TargetBannerBaseName){

        // Hides this object and stops when ads are on but its mode (BigBannerMode for the big banner, else BannerMode) is not webview.
        if (PlayerPrefs.GetString("adEnable") == "adon" && PlayerPrefs.GetString(gameObject.name.Contains ("AdWebViewBigBanner") ? "BigBannerMode" : "BannerMode") != "webview" ) {
            gameObject.SetActive(false);
            return;
        }

            float DpiRatio = PlayerPrefs.GetFloat("DpiRatio");

            float WebDpiRatio = PlayerPrefs.GetFloat("WebDpiRatio");

            string Device = PlayerPrefs.GetString("Device");

			// The lines below need the base, so without it no banner is set up.
			if (GameObject.Find (TargetBannerBaseName) != null) {
			
				Debug.Log("AdWebViewBanner"+ TargetBannerBaseName + " == Found");
				AdWebViewBannerBase = GameObject.Find(TargetBannerBaseName);
			}else{
				Debug.Log("AdWebViewBanner"+ TargetBannerBaseName + " == NotFound");
				return;
			}
			// top leaves a strip of the sprite's scaled height at the screen bottom, and left
			// centres its scaled width. On a 720x1280 screen, a 640x100 sprite with WebDpiRatio 2
			// gives a 640x100 strip, top 1180 and left 40.
			top = (int)(Screen.height - AdWebViewBannerBase.GetComponent<tk2dSprite>().GetUntrimmedBounds().size.y * 0.5f * WebDpiRatio);
			left = (int)((Screen.width - AdWebViewBannerBase.GetComponent<tk2dSprite>().GetUntrimmedBounds().size.x * 0.5f * WebDpiRatio)*0.5f);


			// If the name contains neither banner name, this empty URL is still loaded.
			UrlAdWebViewBanner = "";

		if (gameObject.name.Contains ("AdWebViewBigBanner")) {
			UrlAdWebViewBanner = "http://ads.example/app/rectangle.php?aid=10131";
		} else if (gameObject.name.Contains ("AdWebViewBanner")) {
			UrlAdWebViewBanner = "http://ads.example/app/footer.php?aid=10131"
						+ "&device=" + Device
						+ "&os=android"
						+ "&sean=" + Application.loadedLevelName;
		}

            Debug.Log("UrlAdWebViewBanner == " +UrlAdWebViewBanner);

		// Each call that gets this far creates another view object. The field keeps the latest
		// one.
		webViewObjectBanner = (new GameObject ("webViewObjectBanner")).AddComponent<WebViewObject> ();
		webViewObjectBanner.Init ((string msg) => {
				Debug.Log (string.Format ("CallFromJS[{0}]", msg));
			});
			webViewObjectBanner.LoadURLWithData(UrlAdWebViewBanner);


            switch (bannersize){
                case BannerSize.SIZE_320x50:
                switch (displayposition){
                    case DisplayPosition.Top_Center:

					// The strip height now becomes the bottom margin, and the view is pinned to
					// the top. With top 1180, the bottom margin is 1180 and the view fills rows 0
					// to 100. right equals left so the strip is centred.
					bottom = top;
					top = 0;
					right = left;

					webViewObjectBanner.SetMargins (left, top, right, bottom);
                    break;

                    case DisplayPosition.Bottom_Center:
					// Keeps the computed top and the bottom margin of 0, so the view sits on the
					// screen's lower edge.
					right = left;
					webViewObjectBanner.SetMargins (left, top, right, bottom);
                    break;

					case DisplayPosition.Custom:
					// Places the view at the base's projected top-left corner. Its width and
					// height still come from the scaled sprite size, so right and bottom are what
					// remains of the screen.
					left = (int)Camera.main.WorldToScreenPoint(new Vector3(AdWebViewBannerBase.renderer.bounds.min.x,0,0)).x;
					top =  (int)(Screen.height - Camera.main.WorldToScreenPoint(new Vector3(0,AdWebViewBannerBase.renderer.bounds.max.y,0)).y);
					right = Screen.width - ( left + (int)(AdWebViewBannerBase.GetComponent<tk2dSprite>().GetUntrimmedBounds().size.x* 0.5 * WebDpiRatio));
					bottom = Screen.height - ( top + (int)(AdWebViewBannerBase.GetComponent<tk2dSprite>().GetUntrimmedBounds().size.y*0.5* WebDpiRatio));

					webViewObjectBanner.SetMargins (left, top, right, bottom);
					break;

                    default:
                    break;
                }

                break;

                case BannerSize.SIZE_300x250:
                switch (displayposition){
                    case DisplayPosition.Top_Center:

					bottom = top;
					top = 0;
					right = left;

					webViewObjectBanner.SetMargins (left, top, right, bottom);
                    break;

                    case DisplayPosition.Bottom_Center:
					right = left;
					webViewObjectBanner.SetMargins (left, top, right, bottom);
                    break;

					case DisplayPosition.Custom:
					// Unlike the small size, Custom here centres horizontally instead of following
					// the renderer's left edge. Only the vertical position comes from the camera.
					left = (int)((Screen.width - AdWebViewBannerBase.GetComponent<tk2dSprite>().GetUntrimmedBounds().size.x * 0.5 * WebDpiRatio) * 0.5);
					top =  (int)(Screen.height - Camera.main.WorldToScreenPoint(new Vector3(0,AdWebViewBannerBase.renderer.bounds.max.y,0)).y);
					right = Screen.width - ( left + (int)(AdWebViewBannerBase.GetComponent<tk2dSprite>().GetUntrimmedBounds().size.x* 0.5 * WebDpiRatio));
					bottom = Screen.height - ( top + (int)(AdWebViewBannerBase.GetComponent<tk2dSprite>().GetUntrimmedBounds().size.y*0.5* WebDpiRatio));

					webViewObjectBanner.SetMargins (left, top, right, bottom);
					break;

                    default:
                    break;
                }

                break;

                default:
                break;
            }


		// Without automaticDisplay, visibility is left to VisibilityOn.
		if (automaticDisplay) {
			webViewObjectBanner.SetVisibility (true);
		} 
	}

	public void VisibilityOn(){
		// Both visibility methods need a call that got past the early returns, or the field is
		// null.
		webViewObjectBanner.SetVisibility (true);
	}

	public void VisibilityOff(){
		webViewObjectBanner.SetVisibility (false);
	}
}
