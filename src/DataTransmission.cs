/*
 * Sends the stored player hash and platform to a member-check endpoint as an HTTP POST, either
 * packed into one string field or as separate form fields. The public static calls reach the
 * singleton instance, which starts a coroutine by name. That coroutine shows the activity
 * indicator, posts through Transmission only when transmission is set, then hides the indicator.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class DataTransmission : Singleton<DataTransmission> 
{
	
	public bool		transmission;
	public bool		auto;
	
	/// <summary>
	/// Both Transmission overloads post to this one URL.
	/// </summary>
	string	member_check_url 		= Constans.RegistMemberURL;

	#region MonoBehaviour関数群
	IEnumerator	Start()
	{
		// With auto set, the post runs once as soon as the component starts, without any caller.
		if ( auto )
		{
			yield return StartCoroutine("DataCreate");
		}
	}
	#endregion
	
	#region 外部呼び出し用メソッド

	#region データをback_endに送信
	/// <summary>
	/// データをback_endに送信
	/// </summary>
	public static void PlayerDataTransmission()
	{
		Singleton<DataTransmission>.Instance._PlayerDataTransmission();
	}
	#endregion
	
	#region データをform形式でback-endに送信
	/// <summary>
	/// データをform形式でback-endに送信
	/// </summary>
	public static void PlayerDataTransmissionToForm()
	{
		Singleton<DataTransmission>.Instance._PlayerDataTransmissionToForm();
	}
	#endregion
	
	#endregion
	
	#region 内部メソッド
	
	#region データをback_endに送信
	/// <summary>
	/// データをback_endに送信
	/// </summary>
	private void _PlayerDataTransmission()
	{
		// The coroutine is started by its name as a string, so renaming DataCreate or
		// DataCreateToFrom breaks this call only at run time.
		StartCoroutine("DataCreate");
	}
	#endregion
	
	#region forem形式のデータをback-endに送信
	/// <summary>
	/// formデータをback-endに送信
	/// </summary>
	private void _PlayerDataTransmissionToForm()
	{
		StartCoroutine("DataCreateToFrom");
	}
	#endregion

	#region json形式のデータ生成
	public IEnumerator DataCreate()
	{
		////////	プレイヤーデータ生成
		StringBuilder data = new StringBuilder();

		data.Append("myHash=");
		// If no "hash" key is stored, the default string is sent instead.
		data.Append(PlayerPrefs.GetString ("hash","000000000000"));
		data.Append("&os=");
		data.Append("android");
		data.Append("&version=");
		data.Append( Constans.BundleVersion );
		
		Debug.Log ( data.ToString() );

		string newdata = data.ToString();


		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
		Handheld.StartActivityIndicator();
		
		// When transmission is false, the indicator still starts and stops but nothing is sent.
		if ( transmission == true )
		{
			Debug.Log( member_check_url );
			yield return StartCoroutine( Transmission( newdata ) );
		}

		Handheld.StopActivityIndicator();

		yield return null;
	}
	#endregion
	
	#region form形式のデータ生成
	public IEnumerator DataCreateToFrom()
	{
		WWWForm newform = new WWWForm();
		
		// Unlike DataCreate, this form carries no version field.
		newform.AddField("myHash", PlayerPrefs.GetString ("hash","000000000000"), Encoding.UTF8);
		
		
		newform.AddField("os", "android", Encoding.UTF8);

		
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
		Handheld.StartActivityIndicator();
		
		
		if ( transmission == true )
		{
			Debug.Log( member_check_url );
			yield return StartCoroutine( Transmission( newform ) );
		}
		
		Handheld.StopActivityIndicator();
		
		yield return null;
	}
	#endregion

	#region パラメータにデータを付加
	private IEnumerator Transmission( string  arg_cryptdata )
	{
		Debug.Log ("DataTransmission::Transmission");
	
		WWWForm form = new WWWForm();
		
		// The whole query-style string, such as "myHash=abc&os=android&version=…", goes into the
		// single field "d" rather than into separate fields.
		form.AddField("d",  arg_cryptdata );
	
		using (WWW www = new WWW (member_check_url, form))
		{
			yield return www;
		    // Failures are only logged, and callers get no result either way.
		    if (string.IsNullOrEmpty(www.error))
			{
				Debug.Log("成功 : " + www.text);
			}
		    else
		    {
		        Debug.LogWarning("エラー : "+www.error);
		    }
		}
			
	}
	#endregion

	#region データにデータを付加(form)
	private IEnumerator Transmission( WWWForm form )
	{
		Debug.Log ("DataTransmission::Transmission");
		
		using (WWW www = new WWW (member_check_url, form))
		{
			yield return www;
		    if (string.IsNullOrEmpty(www.error))
			{
				Debug.Log("成功 : " + www.text);
			}
		    else
		    {
		        Debug.LogWarning("エラー : "+www.error);
		    }
		}
		
	}
	#endregion
	
	#endregion
}
