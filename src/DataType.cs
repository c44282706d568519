/*
 * Kinds of statistics to request; the second name shares the first value.
 */
using UnityEngine;

//取得データの定数
public enum DataType {
	日別ログインカウント,
	アプリ利用のユーザ数 = 日別ログインカウント,
	ステージ別クリアカウント,
	ステージ別プレイカウント,
	武器所持ユーザーカウント
}
