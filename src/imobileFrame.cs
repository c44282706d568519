using UnityEngine;

/// <summary>
/// "Result"に置く、imobileBigBannerの枠を表示するスクリプト
/// </summary>
public class imobileFrame : MonoBehaviour
{
	//広告の枠
	public GameObject Frame;

	//広告が表示されたときにimobileBigBannerから通知される
	void imobileFrameOn()
	{
		Frame.SetActive (true);
	}
}
