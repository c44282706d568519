using UnityEngine;

/// <summary>
/// 広告の取得エラー種別です.
/// </summary>
public enum NendErrorCode
{
	/// <summary>
	/// 指定された広告枠が大きすぎます.
	/// </summary>
 	AD_SIZE_TOO_LARGE,

	/// <summary>
	/// 無効なAPIレスポンスです.
	/// </summary>
 	INVALID_RESPONSE_TYPE,

	/// <summary>
	/// 広告取得に失敗しました.
	/// </summary>
    FAILED_AD_REQUEST,

	/// <summary>
	/// 画像の取得に失敗しました.
	/// </summary>
    FAILED_AD_DOWNLOAD,

	/// <summary>
	/// 広告サイズが一致しません.
	/// </summary>
    AD_SIZE_DIFFERENCES,
}
