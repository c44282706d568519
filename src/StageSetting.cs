/*
 * Asset holding one stage's tunable settings, exposed read-only through properties; Column reads
 * ステージ行 and Row reads ステージ列.
 */
using UnityEngine;

public class StageSetting : ScriptableObject
{
	[SerializeField]
	[MyRangeAttribute(1, 100)]
	private int ステージ行;

	[SerializeField]
	[MyRangeAttribute(1, 100)]
	private int ステージ列;

	[SerializeField]
	[MyRangeAttribute(0, 5000)]
	private int ステージスピード;

    public   float StageSpeedUpRate;

	[SerializeField]
	private float ラッキースイッチの時間;

	[SerializeField]
	private int[] ギミック番号;

	public int Column
	{
		get { return this.ステージ行; }
	}
	
	public int Row
	{
		get { return this.ステージ列; }
	}
	
	public int StageSpeed
	{
		get { return this.ステージスピード; }
	}
	
	public float LuckyTime
	{
		get { return this.ラッキースイッチの時間; }
	}
	
	/// <summary>
	/// Returns the stored array itself, so callers share and can change it.
	/// </summary>
	public int[] GimmickID
	{
		get { return this.ギミック番号; }
	}
}
