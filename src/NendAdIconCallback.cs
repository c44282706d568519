using UnityEngine;

/// <summary>
/// NendAdIconのコールバックです.
/// </summary>
public interface NendAdIconCallback {
	/// <summary>
	/// アイコンのロード完了時に呼ばれます.
	/// </summary>
	void OnFinishLoadIcon ();
	
	/// <summary>
	/// アイコンがクリックされたときに呼ばれます.
	/// </summary>
	void OnClickIconAd ();
	
	/// <summary>
	/// 広告取得に成功したときに呼ばれます.
	/// </summary>
	void OnReceiveIconAd ();
	
	/// <summary>
	/// 広告取得に失敗したときに呼ばれます.
	/// </summary>
	/// <param name="errorCode">エラーコード</param>
	void OnFailToReceiveIconAd (NendErrorCode errorCode, string message);
}
