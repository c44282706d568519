/*
 * Hides the HMask and VMask children at start, shows one of them on request, and MaskOff hides
 * both again.
 */
using UnityEngine;

public class Board : MonoBehaviour
{

	private GameObject HMask;
	private GameObject VMask;

	void Start()
	{
		// The other methods use these fields, so Start must run first.
		this.HMask = transform.FindChild ("HMask").gameObject;
		this.VMask = transform.FindChild ("VMask").gameObject;
		HMask.SetActive (false);
		VMask.SetActive (false);
	}

	public void VMaskOn()
	{
		VMask.SetActive (true);
	}

	public void HMaskOn()
	{
		HMask.SetActive (true);
	}

	public void MaskOff()
	{
		if (VMask.activeSelf) {
			VMask.SetActive (false);	
		}

		if (HMask.activeSelf) {
			HMask.SetActive (false);
		}
	}
}
