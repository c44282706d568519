/*
 * Controls the zoom of a tk2d camera through up to three levels: base, a middle level (only when
 * ZoomNo is 1 or 2) and full zoom. Each level has its own pan bounds per ZoomNo. _Start must run
 * before Update or ZoomBtnPush, because it fetches the camera both of them use. While zoomed in,
 * Update pans the camera by one-finger drag inside the current bounds; after SwipeOff it instead
 * makes the camera follow Neko, clamped to the same bounds.
 */
using UnityEngine;

public class MakeCameraSetting : MonoBehaviour
{
	private tk2dCamera ZoomCamera;
	public GameObject Manager;
	public GameObject Neko;


	public float NekoXPos;
	public float NekoYPos;

	public int ZoomNo;
	/// <summary>
	/// The base-level tables are indexed directly by ZoomNo, so ZoomNo must be 0 to 2.
	/// </summary>
	private float[] CameraPos = new float[]{ -0.5f, -0.6f, -0.7f };

	private float[] ZoomMin = new float[]{ 0.9f, 0.63f, 0.49f };
	private float[] ZoomMax = new float[]{ 2, 2, 2 };
	/// <summary>
	/// The middle tables hold two entries indexed by ZoomNo - 1, so ZoomNo 1 reads index 0 and
	/// ZoomNo 2 reads index 1 (zoom 1.26).
	/// </summary>
	private float[] ZoomMiddle = new float[]{ 1.34f, 1.26f };

	private float[] ZoomXMiddleMax = new float[]{ 3.39f, 5.21f };
	private float[] ZoomXMiddleMin = new float[]{ -2.64f, -4 };

	private float[] ZoomYMiddleMax = new float[]{ 2.15f, 3.2f };
	private float[] ZoomYMiddleMin = new float[]{ -2.59f, -3.67f };


	private float[] ZoomXMin = new float[]{ -1.79f, -3.52f, -5.05f };
	private float[] ZoomXMax = new float[]{ 2.3f, 4.52f, 6.55f };

	private float[] ZoomYMin = new float[]{ -1.72f, -3.13f, -4.34f };
	private float[] ZoomYMax = new float[]{ 1.45f, 2.85f, 4.05f };


	private bool MiddleFlg;
	private bool ZoomOn;

	private float CameraXpos;
	private float CameraYpos;

	public float XPos;
	public float YPos;
	public Vector3 CenterPos;


	private	float	BackZoomValue = 0.0f;
	private float BackDist = 0.0f; 
	private float NewDist = 0.0f;
	private float ZoomValue;
	private	Vector2	BackPos;

	private bool SwipeOn = true;
	private float ZoomSpeed = 500f;
	private float Speed =  0.0075f; 


	private float	NowZoomValue;

	void Update()
	{
		// At base zoom, Update does nothing, and the camera keeps the local position set by _Start
		// or by zooming out.
		if (ZoomOn || MiddleFlg) {
			if (SwipeOn) {
				// スワイプ操作にする
				if (Input.touchCount == 1) {
					// １本指の場合
					Touch t = Input.GetTouch(0);
					if (t.phase == TouchPhase.Began) {
						// タッチの開始
						BackPos = Input.GetTouch(0).deltaPosition;
					} else if (t.phase == TouchPhase.Moved) {
						Vector2 NewPos = Input.GetTouch(0).deltaPosition;
						// If BackPos is (0,0), a delta of (10,0) gives move.x = (0 - 10) * 0.0075
						// = -0.075, so the camera shifts against the finger's direction.
						Vector2 move = new Vector2((BackPos.x - NewPos.x) * Speed, ((BackPos.y - NewPos.y) * Speed));
						if (move.x != 0 || move.y != 0) {
							Vector3 Pos = ZoomCamera.transform.position;
							if (MiddleFlg) {
								// ZoomBtnPush clears MiddleFlg before it sets ZoomOn, so at most
								// one of these two branches runs. Z is always forced to 0.
								ZoomCamera.transform.position = new Vector3 (Mathf.Clamp (Pos.x + move.x, ZoomXMiddleMin [ZoomNo - 1], ZoomXMiddleMax [ZoomNo - 1]), Mathf.Clamp (Pos.y + move.y, ZoomYMiddleMin [ZoomNo - 1], ZoomYMiddleMax [ZoomNo - 1]), 0);
							}
							if (ZoomOn) {
								ZoomCamera.transform.position = new Vector3 (Mathf.Clamp (Pos.x + move.x, ZoomXMin [ZoomNo], ZoomXMax [ZoomNo]), Mathf.Clamp (Pos.y + move.y, ZoomYMin [ZoomNo], ZoomYMax [ZoomNo]), 0);
							}
						}
					}
				}
			} else {
				CameraMove ();
			}
		}
			
		
	}

	public void _Start()
	{
		ZoomCamera = this.gameObject.GetComponent<tk2dCamera>();
		ZoomCamera.ZoomFactor = ZoomMin[ZoomNo];
		ZoomCamera.transform.localPosition = new Vector3(0.0f,CameraPos[ZoomNo],0.0f);	
		Manager = GameObject.Find("Manager");
		Neko = GameObject.Find ("Neko");
	}

	/// <summary>
	/// Each axis is clamped by hand. A Neko coordinate exactly equal to a bound matches none of the
	/// three tests, so the camera keeps its previous value on that axis.
	/// </summary>
	private void CameraMove(){
		NekoXPos = Neko.transform.position.x;
		NekoYPos = Neko.transform.position.y;	
		if (MiddleFlg) {
			if (NekoXPos > ZoomXMiddleMin [ZoomNo - 1] && NekoXPos < ZoomXMiddleMax [ZoomNo - 1]) {
				CameraXpos = NekoXPos;
			}
			if (NekoXPos < ZoomXMiddleMin [ZoomNo - 1]) {
				CameraXpos = ZoomXMiddleMin [ZoomNo - 1];
			}
			if (NekoXPos > ZoomXMiddleMax [ZoomNo - 1]) {
				CameraXpos = ZoomXMiddleMax [ZoomNo - 1];
			}
			if (NekoYPos > ZoomYMiddleMin [ZoomNo - 1] && NekoYPos < ZoomYMiddleMax [ZoomNo - 1]) {
				CameraYpos = NekoYPos;
			}
			if (NekoYPos < ZoomYMiddleMin [ZoomNo - 1]) {
				CameraYpos = ZoomYMiddleMin [ZoomNo - 1];
			}
			if (NekoYPos > ZoomYMiddleMax [ZoomNo - 1]) {
				CameraYpos = ZoomYMiddleMax [ZoomNo - 1];
			}
			ZoomCamera.transform.position = new Vector3 (CameraXpos, CameraYpos, 0);
		} else if (ZoomOn) {
			if (NekoXPos > ZoomXMin [ZoomNo] && NekoXPos < ZoomXMax [ZoomNo]) {
				CameraXpos = NekoXPos;
			}
			if (NekoXPos < ZoomXMin [ZoomNo]) {
				CameraXpos = ZoomXMin [ZoomNo];
			}
			if (NekoXPos > ZoomXMax [ZoomNo]) {
				CameraXpos = ZoomXMax [ZoomNo];
			}
			if (NekoYPos > ZoomYMin [ZoomNo] && NekoYPos < ZoomYMax [ZoomNo]) {
				CameraYpos = NekoYPos;
			}
			if (NekoYPos < ZoomYMin [ZoomNo]) {
				CameraYpos = ZoomYMin [ZoomNo];
			}
			if (NekoYPos > ZoomYMax [ZoomNo]) {
				CameraYpos = ZoomYMax [ZoomNo];
			}
			ZoomCamera.transform.position = new Vector3 (CameraXpos, CameraYpos, 0);
		}
	}
	/// <summary>
	/// For ZoomNo 1 or 2, each press cycles base to middle to full and back to base. For ZoomNo 0,
	/// it toggles between base and full. Zooming out restores the position set in _Start. Zooming
	/// in calls CameraMove to recentre on Neko.
	/// </summary>
	public void ZoomBtnPush(){
		AudioController.Play("決定");
		if (!ZoomOn) {
			if (ZoomNo == 1 || ZoomNo == 2) {	
				if (!MiddleFlg) {
					MiddleFlg = true;
					ZoomCamera.ZoomFactor = ZoomMiddle [ZoomNo - 1];
					CameraMove ();
					return;
				} else {
					MiddleFlg = false;
				}
			}
			ZoomOn = true;
			ZoomCamera.ZoomFactor = ZoomMax [ZoomNo];
			CameraMove ();
		} else {
			ZoomOn = false;
			ZoomCamera.ZoomFactor = ZoomMin [ZoomNo];
			ZoomCamera.transform.localPosition = new Vector3 (0.0f, CameraPos [ZoomNo], 0.0f);
		}
	}

	/// <summary>
	/// Once called, this switches Update from touch panning to following Neko. No member here sets
	/// SwipeOn back to true.
	/// </summary>
	public void SwipeOff(){
		SwipeOn = false;
	}
}
