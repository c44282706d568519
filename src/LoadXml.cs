/*
 * Fetches remote ad and game settings as XML when the component wakes and copies each value into
 * PlayerPrefs, where they are kept under fixed keys. Awake prepares the document and calls
 * LoadingXml. LoadingXml skips the fetch if the stored fetch time is too recent; otherwise it
 * records a new time and reads one settings child per key. Any exception while loading or reading
 * goes to LoadFaild, which writes fixed fallback values over most of the same keys.
 */
using UnityEngine;
using System.Xml;

public class LoadXml : MonoBehaviour{
	// XML file path
	private string XMLFilePath;
		
	private string adEnable;//AD settings
	private string bannermode;//Banner mode selection
	private string bigbannermode;//big banner mode selection
	private string wallmode;//Wall mode selection
	private int actadRate;//Actad probability
	private int loadtime;
	private int rectangledisp;
	private int rectanglewaittime;
	
	/// <summary>
	/// Created in Awake before LoadingXml runs, so it is never null when Load is called.
	/// </summary>
	private XmlDocument doc = null;
    private XmlNodeList nodeListtext;

    /// <summary>
    /// Minutes added to the current time before it is compared with the last fetch time; the
    /// default -1 lets a fetch happen only when the last recorded one is at least a minute old.
    /// </summary>
    public int updateRag = -1;

	void Awake(){
		doc = new XmlDocument();
		doc.XmlResolver = null;
		LoadingXml();
	}

	void LoadingXml(){ 
		
		//URL assembly
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		sb.Append("http://settings.example/app/env_a.php");	
		sb.Append("?version=");
		sb.Append(Constans.Version);	
		
		XMLFilePath = sb.ToString ();
		
		Debug.Log ("XMLFilePath------------>" + XMLFilePath);

        Debug.Log("LoadXml:" + XMLFilePath);
        Debug.Log("LoadXml:before_15min=" + System.DateTime.Now.AddMinutes(-1).ToString());
        Debug.Log("LoadXml:before_15min=" + System.DateTime.Now.ToString());
        // The timestamp is written with DateTime.ToString and read back with DateTime.Parse, so
        // both use the current culture's date format.
        Debug.Log("LoadXml:prefsdate=" + System.DateTime.Parse( PlayerPrefs.GetString("getSettingXmlTime","01/01/2000 00:00:00") ));

        // compare is (-1)
        Debug.Log("compeaaaaaaaaaa=" + System.DateTime.Compare(System.DateTime.Now.AddMinutes(this.updateRag),System.DateTime.Parse(PlayerPrefs.GetString("getSettingXmlTime","01/01/2000 00:00:00"))));
        // With a stored time of 10:00:00 and now 10:00:30, the shifted time of 09:59:30 compares
        // below it and the method returns. At 10:01:30 the shifted time of 10:00:30 is not
        // earlier, so the fetch proceeds.
        if(System.DateTime.Compare(System.DateTime.Now.AddMinutes(this.updateRag),System.DateTime.Parse(PlayerPrefs.GetString("getSettingXmlTime","01/01/2000 00:00:00"))) < 0){
        	Debug.Log(" LoadXml:dont update");
        	return;
        }else{
        	Debug.Log("LoadXml:start update");
        }

		// Saved before loading, so a failed download also counts as a fetch and the next attempt
		// waits out the interval.
		PlayerPrefs.SetString("getSettingXmlTime",System.DateTime.Now.ToString());

		try {
			//XML file loading and analysis
			doc.Load( XMLFilePath );

			//adEnable
			nodeListtext = doc.SelectNodes( "settings/adenable" );
			// If an element is missing, SelectNodes gives an empty list and indexing [0] yields
			// null. The dereference then throws and control passes to LoadFaild, skipping every
			// later key.
			Debug.Log( "adEnable=" + nodeListtext[0].InnerText );
			if(nodeListtext[0].InnerText != null){
				PlayerPrefs.SetString("adEnable", nodeListtext[0].InnerText);
			}
			
			//bannermode
			nodeListtext = doc.SelectNodes( "settings/bannermode" );
			Debug.Log( "bannermode=" + nodeListtext[0].InnerText );
			if(nodeListtext[0].InnerText != null){
				PlayerPrefs.SetString("BannerMode", nodeListtext[0].InnerText);
			}
			nodeListtext = doc.SelectNodes( "settings/bannerpos" );
			Debug.Log( "bannerpos=" + nodeListtext[0].InnerText );
			if(nodeListtext[0].InnerText != null){
				PlayerPrefs.SetString("BannerPos", nodeListtext[0].InnerText);
			}

			//iconadmode
			nodeListtext = doc.SelectNodes( "settings/iconadmode" );
			Debug.Log( "iconadmode=" + nodeListtext[0].InnerText );
			if(nodeListtext[0].InnerText != null){
				PlayerPrefs.SetString("IconadMode", nodeListtext[0].InnerText);
			}

			//bigbannermode
			nodeListtext = doc.SelectNodes( "settings/bigbannermode" );
			Debug.Log( "bigbannermode=" + nodeListtext[0].InnerText );
			if(nodeListtext[0].InnerText != null){
				PlayerPrefs.SetString("BigBannerMode", nodeListtext[0].InnerText);
			}	

			//WallAdmode
			nodeListtext = doc.SelectNodes( "settings/wallmode" );
			Debug.Log( "wallmode=" + nodeListtext[0].InnerText );
			if(nodeListtext[0].InnerText != null){
				PlayerPrefs.SetString("WallMode", nodeListtext[0].InnerText);
			}
			
			// New method for advertising company
			nodeListtext = doc.SelectNodes( "settings/interstitialmode" );
			// Unlike the keys above, this value is stored with no check and logged back from
			// PlayerPrefs.
			PlayerPrefs.SetString("Interstitialmode", nodeListtext[0].InnerText);
			Debug.Log( "Interstitialmode=" + PlayerPrefs.GetString("Interstitialmode","imobile"));

			//actadPackage
			nodeListtext = doc.SelectNodes( "settings/actadpackage" );
			Debug.Log( "actadPackage=" + nodeListtext[0].InnerText );
			PlayerPrefs.SetString("actadPackage", nodeListtext[0].InnerText);
		
			//actadRate
			nodeListtext = doc.SelectNodes( "settings/actadrate" );
			Debug.Log( "actadRate=" + nodeListtext[0].InnerText );
			// The pref is written only when parsing succeeds. Text such as "abc" leaves the stored
			// actadRate unchanged, although the field itself is set to 0.
			if(int.TryParse(nodeListtext[0].InnerText, out actadRate)){
				PlayerPrefs.SetInt("actadRate", actadRate);
			}

			//Review URL
			nodeListtext = doc.SelectNodes( "settings/reviewurl" );
			PlayerPrefs.SetString("reviewurl", nodeListtext[0].InnerText);
			Debug.Log( "reviewurl=" + PlayerPrefs.GetString("reviewurl","reviewurl->Err"));

			//新規追加 close delay time
			nodeListtext = doc.SelectNodes("settings/closedelaytime");
			float shdTime = 0.0f;
			// On a parse failure the stored value stays as it was, and the log shows it, or 0.0 if
			// it was never set.
			if(float.TryParse( nodeListtext[0].InnerText , out  shdTime)){
				PlayerPrefs.SetFloat("close_delay_time",shdTime);
			}
			Debug.Log("close_delay_time=" +  PlayerPrefs.GetFloat("close_delay_time",0.0f) );

			nodeListtext = doc.SelectNodes("settings/loadtime");
			Debug.Log( "loadtime=" + nodeListtext[0].InnerText );
			if(int.TryParse(nodeListtext[0].InnerText, out loadtime)){
				PlayerPrefs.SetInt("loadtime", loadtime);
			}

            nodeListtext = doc.SelectNodes("settings/rectangledisp");
			Debug.Log( "rectangledisp=" + nodeListtext[0].InnerText );
			if(int.TryParse(nodeListtext[0].InnerText, out rectangledisp)){
				PlayerPrefs.SetInt("rectangledisp", rectangledisp);
			}
            nodeListtext = doc.SelectNodes("settings/rectanglewaittime");
			Debug.Log( "rectanglewaittime=" + nodeListtext[0].InnerText );
			if(int.TryParse(nodeListtext[0].InnerText, out rectanglewaittime)){
				PlayerPrefs.SetInt("rectanglewaittime", rectanglewaittime);
			}
			//Game setting
			GameSettings ();
		} catch ( System.IO.IOException ) {
			//LoadXML error processing
			LoadFaild();	
        }catch( System.Exception ){
        	//LoadXML error processing
			LoadFaild();
        }
	}
	
	void GameSettings(){
	}
	
	/// <summary>
	/// Overwrites most keys with fixed values. loadtime, rectangledisp, rectanglewaittime and
	/// BigBannerMode are left alone, so they keep earlier values, including any written before the
	/// exception in the same attempt. It also sets interinterval, tweetcoin and actadratemenu,
	/// which the XML path never writes.
	/// </summary>
	void LoadFaild(){
		Debug.LogError("LoadXML Error");
		
		PlayerPrefs.SetInt("actadRate", 0);
		PlayerPrefs.SetString("adEnable", "adon");
		PlayerPrefs.SetString("BannerMode", "nend");
		PlayerPrefs.SetString("WallMode", "adcrops");
		PlayerPrefs.SetString("actadPackage", "com.app.supp.aaaaaaa");
		PlayerPrefs.SetString("IconadMode", "nend");
		PlayerPrefs.SetInt("interinterval", 5);
		PlayerPrefs.SetString("Interstitialmode", "goodad");

		string url = @"https://play.google.com/store/apps/developer?id=Example+Developer";

		//新規追加
		if(!PlayerPrefs.HasKey("reviewurl")){
			PlayerPrefs.SetString("reviewurl", url);
		}
		PlayerPrefs.SetFloat("close_delay_time",1.2f);
		PlayerPrefs.SetInt("tweetcoin",0);
		PlayerPrefs.SetString("BannerPos","footer");
		PlayerPrefs.SetInt("actadratemenu",0);
	}
}
