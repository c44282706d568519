/*
 * Shows the DogEfect child, pulses it larger and back over two 0.03 s steps, and after 0.5 s sends
 * GameOverDogStart to Manager; Start must run before Efect.
 */
using UnityEngine;
using System.Collections;

public class DogEfect : MonoBehaviour {
	private GameObject DogEfectObj;
	private tk2dButton DogEfectBtn;
	void Start () {
		DogEfectObj = transform.FindChild ("DogEfect").gameObject;
		DogEfectBtn = DogEfectObj.GetComponent<tk2dButton> ();
	}

	public void Efect(){
		DogEfectObj.renderer.enabled = true;
		StartCoroutine (EfectAnimation());
	}

	IEnumerator EfectAnimation(){		
		
		yield return new WaitForSeconds (0.03f);
		DogEfectObj.gameObject.transform.localScale = new Vector3 (1.1f,1.1f,1.0f);
		yield return new WaitForSeconds (0.03f);
		DogEfectObj.gameObject.transform.localScale = Vector3.one;
		yield return new WaitForSeconds (0.5f);
		GameObject.Find("Manager").SendMessage("GameOverDogStart");
	}
}
