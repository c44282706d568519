/*
 * Hands the inspector-set publisher to the required PushNotificationObject before initializing it
 * with the bundle constant.
 */
using UnityEngine;

[RequireComponent(typeof(PushNotificationObject))]
public class PushNotification : MonoBehaviour {

	public		Production	publisher;
	
	void Start () {

		PushNotificationObject PNO = GetComponent<PushNotificationObject>();

		PNO.production = publisher;
		PNO.Init(Constans.Bundle);
	}
}
