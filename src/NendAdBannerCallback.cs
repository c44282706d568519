/// <summary>
/// NendAdBannerのコールバックです.
/// </summary>
public interface NendAdBannerCallback
{
	/// <summary>
	/// バナーのロード完了時に呼ばれます.
	/// </summary>
	void OnFinishLoadBanner();

	/// <summary>
	/// バナーがクリックされたときに呼ばれます.
	/// </summary>
	void OnClickBannerAd();

	/// <summary>
	/// 広告取得に成功したときに呼ばれます.
	/// </summary>
	void OnReceiveBannerAd();

	/// <summary>
	/// 広告取得に失敗したときに呼ばれます.
	/// </summary>
	/// <param name="errorCode">エラーコード</param>
	void OnFailToReceiveBannerAd(NendErrorCode errorCode, string message);

    /// <summary>
	/// 広告から復帰したときに呼ばれます.
	/// </summary>
	void OnDismissScreen();
}
