/*
 * Does the same as the icon component, but on the base "ActbanaBase" and with a view named
 * "webViewObjectbana". Start builds the ad URL from the serialized OS and AID, the stored device
 * and a width-based size, then covers the base's screen rectangle with the web view. The name
 * lookup allows one such view at a time.
 */
using UnityEngine;

public class ActAdWebViewbana : MonoBehaviour {
    enum OS{
		Android = 1,
		iOS = 2
	}

	[SerializeField] OS os;

	public int AID;
	public bool automaticDisplay;

	public string UrlAdWebViewbana;
	WebViewObject webViewObjectbana;

	GameObject Adobject;

	// Use this for initialization

	void Awake(){
	}

	void Start () {

		WebIconDisp ();

	}





	public void WebIconDisp(){

		Adobject = GameObject.Find ("ActbanaBase");

		// Base width in screen pixels, scaled by the stored DpiRatio; 200 px at ratio 2 sends
		// iconsize=400. Throws if "ActbanaBase" is absent.
		int IconSize = (int)((Camera.main.WorldToScreenPoint (new Vector3 (Adobject.renderer.bounds.max.x, 0, 0)).x - Camera.main.WorldToScreenPoint (new Vector3 (Adobject.renderer.bounds.min.x, 0, 0)).x) * PlayerPrefs.GetFloat ("DpiRatio"));

		if (GameObject.Find ("webViewObjectbana") == null) {
			Debug.Log("AdWebViewbana==DispStart");
			string url = UrlAdWebViewbana + "?bkcolor=000000"
                        +"&os=" + (int)os
                        +"&aid="+ AID
                        +"&device=" +  PlayerPrefs.GetString("Device")
                        +"&iconsize="+ IconSize;

            Debug.Log("UrlAdWebViewbana==" + url);

			webViewObjectbana = (new GameObject("webViewObjectbana")).AddComponent<WebViewObject>();
			webViewObjectbana.Init((string msg) => {
				Debug.Log(string.Format("CallFromJS[{0}]", msg));
			});
			webViewObjectbana.LoadURLWithData(url);
            // Converts the base's world bounds to screen margins. The top margin flips y, because
            // screen y starts at the bottom.
            webViewObjectbana.SetMargins((int)Camera.main.WorldToScreenPoint(new Vector3(Adobject.renderer.bounds.min.x,0,0)).x,Screen.height - (int)Camera.main.WorldToScreenPoint(new Vector3(0,Adobject.renderer.bounds.max.y,0)).y, Screen.width - (int)(Camera.main.WorldToScreenPoint(new Vector3(Adobject.renderer.bounds.max.x,0,0)).x),(int)(Camera.main.WorldToScreenPoint(new Vector3(0,Adobject.renderer.bounds.min.y,0)).y));
            if (automaticDisplay) {
				webViewObjectbana.SetVisibility(true);
			}

		}

	}

	public void VisibilityOff(){
		// Needs a view created by this instance's WebIconDisp, otherwise the field is null.
		webViewObjectbana.SetVisibility(false);
	}

	public void VisibilityOn(){
		webViewObjectbana.SetVisibility(true);
	}

	public void iconDestory(){
		// Destroys by name, not through the field, so the field afterwards refers to a destroyed
		// object.
		Destroy(GameObject.Find("webViewObjectbana"));
	}


}
