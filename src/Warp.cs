/*
 * Shows and hides a child named Mask: Start finds and hides it, and MaskOn and MaskOff switch it.
 */
using UnityEngine;

public class Warp : MonoBehaviour {
	public GameObject Mask;

	// Use this for initialization
	void Start () {
		Mask = transform.FindChild("Mask").gameObject;
		Mask.SetActive (false);
	}
	//ワープBを通過したらマスクをかける
	public void MaskOn(){
		Mask.SetActive (true);
	}
	//リトライを押したとき
	public void MaskOff(){
		Mask.SetActive (false);
	}
}
