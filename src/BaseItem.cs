using System;
using UnityEngine;

public class BaseItem : BaseObject
{
	#region 変数
	[SerializeField]
	private int 識別番号;

    /// <summary>
    /// EnumFlags lets the inspector set both bits at once, so values must stay distinct powers of
    /// two for callers testing bits through RataionCheck.
    /// </summary>
    [SerializeField, EnumFlags]
    private RotaionFlg ローテーションフラグ;

	#region RotaionFlg
	/// <summary>
	/// 回転深さに関するフラグ
	/// </summary>
	[Flags]
	public enum RotaionFlg
    {
		/// <summary>
		/// 回転
		/// </summary>
        Z回転 = 1,
		/// <summary>
		/// 左右反転
		/// </summary>
        左右反転 = 2
    }
	#endregion

	#endregion
	#region プロパティ

	/// <summary>
	/// 回転フラグを返します
	/// </summary>
	public RotaionFlg RataionCheck
	{
		get
		{
			return this.ローテーションフラグ;
		}
	}

	/// <summary>
	/// メンバー変数識別番号の値を返す
	/// </summary>
	public int CheckNumber
	{
		get
		{
			return this.識別番号;
		}
	}
	#endregion

    /// <summary>
    /// This hides BaseObject's Awake rather than overriding it, and the base call keeps the shared
    /// setup running.
    /// </summary>
    protected new virtual void Awake()
    {
        // オリジナルのAwake処理
        base.Awake();
    }

}
