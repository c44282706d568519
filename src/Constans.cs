/*
 * Holds app-wide constants: identifiers and version strings, the server endpoints the game posts
 * to for install checks, sharing and member registration, the app name and the stage count. The
 * stage count of 30 matches UIManager.NextScene, which returns to stage select once the number
 * reaches 31.
 */
using UnityEngine;

//定数
public static class Constans {
	//バンドルID
	public const string Bundle = "com.Company.ProductName";
	//バンドルバージョン
	public const string BundleVersion = "1.0.1";
	//バージョン
	public const string Version = "101";
	//OS
	public const string OS = "android";
	//アプリケーションバンドル
	public const string AppBundle = "ProductName";
	//アプリケーションID
	public const string aid = "YOUR_APP_ID";

	//サーバーURL(PHPファイルが置かれているサーバーURL)
	public const string baseurl = "http://app-server.example/buranyanko/";
	//インストールチェック用URL(Android用)
	public const string AndroidInstalCheckURL = "http://app-server.example/buranyanko/access_a.php";
	//インストールチェック用URL(iOS用)
	public const string iOSInstalCheckURL = "http://app-server.example/buranyanko/access_i.php";
	//アプリパッケージURL
	public const string ActPackageURL = "http://app-server.example/buranyanko/adview.php";
	// ツイッターURL
	public const string TwitterURL = "http://app-server.example/buranyanko/twitter/str2.php";
	//LINE用URL
	public const string LINEURL = "http://app-server.example/buranyanko/line/str2.php";
	/// <summary>
	/// This share endpoint has no comment of its own, and UIManager builds its share text from
	/// TwitterURL and LINEURL, not from this one.
	/// </summary>
	public const string ShareURL = "http://app-server.example/buranyanko/twitter/str.php";
	//会員登録用URL
	public const string RegistMemberURL = "http://app-server.example/buranyanko/clear_update.php";

	//アプリケーションの名前
	public const string name = "ブラにゃんこ";
	//ステージ数
	public const int stagenum = 30;
}
