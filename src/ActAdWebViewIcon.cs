/*
 * On Start, finds the scene object "ActiconBase" and opens one web view showing an ad page over
 * that object's on-screen rectangle. The page URL carries the serialized OS, AID and the stored
 * "Device" string, plus an icon size taken from the base's width. The view is found by its name
 * "webViewObjectIcon", so while one exists, later calls create nothing. The visibility methods use
 * the field that WebIconDisp sets.
 */
using UnityEngine;

public class ActAdWebViewIcon : MonoBehaviour {

	enum OS{
		Android = 1,
		iOS = 2
	}

	[SerializeField] OS os;

	public int AID;
	public bool automaticDisplay;

	public string UrlAdWebViewIcon;
	WebViewObject webViewObjectIcon;

	GameObject Adobject;

	// Use this for initialization

	void Awake(){
	}

	void Start () {

		WebIconDisp ();

	}





	public void WebIconDisp(){

		Adobject = GameObject.Find ("ActiconBase");

		// Screen-pixel width of the base's renderer bounds times DpiRatio; bounds from x 100 to
		// 300 px with DpiRatio 1.5 give 300. The base must exist, as it is read with no null
		// check.
		int IconSize = (int)((Camera.main.WorldToScreenPoint (new Vector3 (Adobject.renderer.bounds.max.x, 0, 0)).x - Camera.main.WorldToScreenPoint (new Vector3 (Adobject.renderer.bounds.min.x, 0, 0)).x) * PlayerPrefs.GetFloat ("DpiRatio"));

		if (GameObject.Find ("webViewObjectIcon") == null) {

			Debug.Log("AdWebViewIcon==DispStart");

			string url = UrlAdWebViewIcon + "?bkcolor=000000"
                        +"&os=" + (int)os
                        +"&aid="+ AID
                        +"&device=" +  PlayerPrefs.GetString("Device")
                        +"&iconsize="+ IconSize;

            Debug.Log("UrlAdWebViewIcon==" + url);

			webViewObjectIcon = (new GameObject("webViewObjectIcon")).AddComponent<WebViewObject>();
			webViewObjectIcon.Init((string msg) => {
				Debug.Log(string.Format("CallFromJS[{0}]", msg));
			});
			webViewObjectIcon.LoadURLWithData(url);
            // Margins are left, top, right, bottom distances from the screen edges. Screen y
            // counts up from the bottom, so the top margin is Screen.height minus the bound's top:
            // 800 minus 700 gives 100.
            webViewObjectIcon.SetMargins((int)Camera.main.WorldToScreenPoint(new Vector3(Adobject.renderer.bounds.min.x,0,0)).x,Screen.height - (int)Camera.main.WorldToScreenPoint(new Vector3(0,Adobject.renderer.bounds.max.y,0)).y, Screen.width - (int)(Camera.main.WorldToScreenPoint(new Vector3(Adobject.renderer.bounds.max.x,0,0)).x),(int)(Camera.main.WorldToScreenPoint(new Vector3(0,Adobject.renderer.bounds.min.y,0)).y));
			if (automaticDisplay) {
				webViewObjectIcon.SetVisibility(true);
			}

		}

	}

	public void VisibilityOff(){
		// Null if this instance never created the view, for example when one already existed by
		// name.
		webViewObjectIcon.SetVisibility(false);
	}

	public void VisibilityOn(){
		webViewObjectIcon.SetVisibility(true);
	}

	public void iconDestory(){
		// Found by name, so this removes the view whichever component made it.
		Destroy(GameObject.Find("webViewObjectIcon"));
	}


}
