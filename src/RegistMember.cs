using UnityEngine;
using System.Collections;
using System.Security.Cryptography;

public class RegistMember : MonoBehaviour {

	//タイトル時のsprite
	public UISprite BG;
	
	public IEnumerator Start_Regist(){
		yield return StartCoroutine("Regist");
		yield return StartCoroutine("FeadOut");
	}
	
	IEnumerator FeadOut(){
		
		//タイトルログはフェードアウトになる。
		float starttime = Time.timeSinceLevelLoad;
		float dif = Time.timeSinceLevelLoad - starttime;
		float interbal = 0.5f;
		
		while(dif <= interbal){
			dif = Time.timeSinceLevelLoad - starttime;
			float alpha = Mathf.Lerp(1,0,dif/interbal);
			MyException.SetColor(BG , alpha) ;
			yield return null;
		}
		
		MyException.SetActive(BG , false);
		yield return null;
	}
	
	IEnumerator Regist(){
		//ローカルにハッシュ値を持っていなければ作成。
		if (PlayerPrefs.HasKey("hash") == false) {
			string hash = CryptoRange (11111111, 99999999).ToString();
			hash = hash + CryptoRange(11111111, 99999999).ToString();
			PlayerPrefs.SetString ("hash", hash);
		}
		
		//登録処理に移る。
		WWWForm form = new WWWForm();
		form.AddField("myHash" , PlayerPrefs.GetString("hash"));
		#if UNITY_IOS
		form.AddField("os", "ios");
		#else
		form.AddField("os", "android");
		#endif
		WWW www = new WWW("http://install-tracker.example/buranyanko/clear_update.php" , form);
		yield return www;
	}
	
	void Error(){
		Debug.LogError("Regist->Error");
	}
	
	private static int CryptoRange(int min, int max){
		byte[] buf = new byte[4];
		new RNGCryptoServiceProvider().GetBytes(buf);
		uint value = System.BitConverter.ToUInt32(buf, 0);
		return min + (int)(value % (uint)(max - min));
	}
}
