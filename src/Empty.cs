using UnityEngine;

/// <summary>
/// ネコの通る道のスクリプト
/// </summary>
public class Empty : MonoBehaviour {

	private GameObject Manager;														// マネージャーを設定

	#region 初期設定

	// 初期設定
	void Start () {
		Manager = GameObject.Find ("Manager");										// マネージャーを取得
	}
#endregion

	/// <summary>
	/// ブロックのクリックに反応する
	/// </summary>
	void OnMouseDown()
	{
		// The object name must be five characters followed by an integer: "Empty12" sends 12,
		// anything else makes int.Parse throw.
		Manager.SendMessage ("EmptyPush", int.Parse (this.gameObject.name.Substring (5)));				// ブロックが押されたときにブロックの番号をマネージャーに送信する
	}
}
