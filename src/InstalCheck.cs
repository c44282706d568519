/*
 * Creates a web view in Awake that logs messages from page script, then in Start, unless the flag
 * is off, loads an install-tracking URL carrying an aid parameter and shows the view; OnDestroy
 * hides it again.
 */
using UnityEngine;
using System;
using System.Collections;

public class InstalCheck : MonoBehaviour
{
	WebViewObject w;
	public bool インストールチェック = true;

	private void Awake() {
		// Awake runs before Start, so w is ready when Start loads the URL.
		w = gameObject.AddComponent<WebViewObject>();

		w.Init((string msg) => {
			UnityEngine.Debug.Log(string.Format("CallFromJS[{0}]", msg));
		});
	}

	private IEnumerator Start()
	{
		if(インストールチェック == false){
			yield break;
		}

		System.Text.StringBuilder url = new System.Text.StringBuilder();
		url.Append("http://install-tracker.example/buranyanko/access_a.php");
		url.Append("?aid=");
		url.Append("YOUR_AID");

		UnityEngine.Debug.Log("インストールURL = " + url.ToString());
		
		if (w != null) {
			w.LoadURLWithData(url.ToString().TrimEnd(',' , '\n' , ' '));
			w.SetMargins(Screen.width , 1 , 1, Screen.height);
			w.SetVisibility(true);
		}

		yield return null;
	}

	private void OnDestroy() {
		w.SetVisibility(false);
	}

}
