/*
 * Drives a tk2dCamera's zoom factor and position. _Start fetches the camera, sets it to the
 * smallest zoom for level ZoomNo and finds the Manager and Neko objects. ZoomBtnPush then steps
 * through the zoom states, and Update moves the camera each frame while one of them is active. Two
 * flags hold that state: MiddleFlg marks an intermediate zoom reached only when ZoomNo is 1 or 2,
 * and ZoomOn marks full zoom. While swiping is on, one-finger drags pan the camera inside
 * per-level limits; after SwipeOff the camera follows Neko instead, clamped to the same limits.
 */
using UnityEngine;

/// <summary>
/// カメラをズーム、位置を動かすスクリプト
/// </summary>
public class CameraSetting : MonoBehaviour {

	private tk2dCamera ZoomCamera;										//ズームするカメラ
	public GameObject Manager;											// マネージャー
	public GameObject Neko;												// ぶらん猫を取得
	public float NekoXPos;												// ぶらん猫のポジションを取得
	public float NekoYPos;												// ぶらん猫のポジションを取得
	public int ZoomNo;													// どのズームか、0が固定ギアなし、1がズームを表す
	private bool MiddleFlg;												// 通常のズーム、拡大カメラのどちらがオンに鳴っているか
	private bool ZoomOn;												// ズームオンオフ
	private float CameraXpos;											// カメラの強制位置
	private float CameraYpos;
	public float XPos;
	public float YPos;
	public Vector3 CenterPos;										// カメラの中心位置
	private float BackZoomValue;
	private float BackDist;
	private float NewDist;
	private float ZoomValue;
	private Vector2 BackPos;
	private float NowZoomValue;
	/// <summary>
	/// The full zoom arrays have three entries and are read at ZoomNo 0 to 2; the intermediate
	/// arrays have two because they are read at ZoomNo - 1, for ZoomNo 1 or 2 only.
	/// </summary>
	private float[] ZoomMin = { 1f, 0.67f, 0.52f };						// ズーム時の一番小さいズーム
	private float[] ZoomMax = { 2f, 2f, 2f };							// ズーム時の一番大きいズーム
	private float[] ZoomMiddle = { 1.34f, 1.26f };						// 中間ズームの時の値
	private float[] ZoomXMiddleMax = { 3.39f, 5.21f };					// ズーム２以降の中間ズーム時にどこまで右に動くか
	private float[] ZoomXMiddleMin = { -2.64f, -4.0f };					// ズーム2以降の中間ズーム時にどこまで左に動くか
	private float[] ZoomYMiddleMax = { 2.15f, 3.2f };					// ズーム2以降の中間ズーム時にどこまで上に動くか
	private float[] ZoomYMiddleMin = { -2.11f, -3.18f };				// ズーム2以降の中間ズーム時にどこまで下に動くか
	private float[] ZoomXMin = { -1.79f, -3.52f, -5.05f };				// 通常ズーム時にどこまで左に動くか
	private float[] ZoomXMax = { 2.30f, 4.52f, 6.55f };					// 通常のズーム時にどこまで右に動くか
	private float[] ZoomYMin = { -1.42f, -2.82f, -4.03f };				// 通常のズーム時にどこまで下に動くか
	private float[] ZoomYMax = { 1.45f, 2.85f, 4.05f };					// 通常のズーム時にどこまで上に動くか
	private bool SwipeOn = true;										// ズーム中のカメラのスワイプをオンにするか
	float ZoomSpeed = 500f;												// ズームの倍率を決定するスワイプの速度
	float Speed = 0.0075f;												// ズームカメラの移動速度
	
	void Update () {

		if (ZoomOn || MiddleFlg) {
			if (SwipeOn) {
				if (Input.touchCount == 1) {									//タッチが1の時
					Touch touch0 = Input.GetTouch (0);
					//==== つかんだ ====//
					if (touch0.phase == TouchPhase.Began) {
						BackPos = Input.GetTouch (0).deltaPosition;
						//==== 動いている ====//
					} else if (touch0.phase == TouchPhase.Moved) {
						Vector2 NewPos = Input.GetTouch (0).deltaPosition;
						// The offset is the stored delta minus the current one, scaled by Speed;
						// for example, a stored x of 0 and a current x of 100 gives -0.75.
						Vector2 NewZoomValue = new Vector2 ((BackPos.x - NewPos.x) * Speed, (BackPos.y - NewPos.y) * Speed);
						if (NewZoomValue.x != 0f || NewZoomValue.y != 0) {
							Vector3 _Pos = this.ZoomCamera.transform.position;
							if (MiddleFlg) {
								// For example, with ZoomNo 1 at intermediate zoom, x is clamped to
								// -2.64..3.39 and y to -2.11..2.15.
								this.ZoomCamera.transform.position = new Vector3 (Mathf.Clamp (_Pos.x + NewZoomValue.x, ZoomXMiddleMin [ZoomNo - 1], ZoomXMiddleMax [ZoomNo - 1]), Mathf.Clamp (_Pos.y + NewZoomValue.y, ZoomYMiddleMin [ZoomNo - 1], ZoomYMiddleMax [ZoomNo - 1]), 0f);
							}
							if (ZoomOn) {
								this.ZoomCamera.transform.position = new Vector3 (Mathf.Clamp (_Pos.x + NewZoomValue.x, ZoomXMin [ZoomNo], ZoomXMax [ZoomNo]), Mathf.Clamp (_Pos.y + NewZoomValue.y, ZoomYMin [ZoomNo], ZoomYMax [ZoomNo]), 0f);
							}
						}
					}
				}
			}
			else CameraMove ();
		}
	}
	// Use this for initialization
	public void _Start () {
		ZoomCamera = this.gameObject.GetComponent<tk2dCamera> ();
		// The camera starts fully zoomed out; for ZoomNo 2 the factor is 0.52.
		ZoomCamera.ZoomFactor = this.ZoomMin[this.ZoomNo];
		Manager = GameObject.Find ("Manager");
		Neko = GameObject.Find ("Neko");
	}

	/// <summary>
	/// For each axis, Neko's position is kept when it lies strictly inside the range and is
	/// otherwise pinned to the nearer bound. A value exactly on a bound matches none of the tests,
	/// so the previous CameraXpos or CameraYpos stays. The intermediate case returns early, so its
	/// limits take precedence.
	/// </summary>
	void CameraMove () {
		NekoXPos = Neko.transform.position.x;							// ぶらん猫のポジションを変数に代入
		NekoYPos = Neko.transform.position.y;							// ぶらん猫のポジションを変数に代入
		if(MiddleFlg)
		{
			if(NekoXPos > ZoomXMiddleMin[ZoomNo - 1] && NekoXPos < ZoomXMiddleMax[ZoomNo - 1])			// 横がMinかMaxの範囲内ならカメラの横のポジションをぶらん猫と合わせる
			{
				CameraXpos = NekoXPos;
			}
			if (NekoXPos < ZoomXMiddleMin [ZoomNo - 1]) {												// 左より左ならカメラを左で止める
				CameraXpos = ZoomXMiddleMin [ZoomNo - 1];
			}
			if (NekoXPos > ZoomXMiddleMax [ZoomNo - 1]) {												// 右より右ならカメラを右で止める
				CameraXpos = ZoomXMiddleMax [ZoomNo - 1];
			}
			if(NekoYPos > ZoomYMiddleMin[ZoomNo - 1] && NekoYPos < ZoomYMiddleMax[ZoomNo - 1])
			{
				CameraYpos = NekoYPos;	
			}
			if (NekoYPos < ZoomYMiddleMin [ZoomNo - 1]) {
				CameraYpos = ZoomYMiddleMin [ZoomNo - 1];
			}
			if (NekoYPos > ZoomYMiddleMax [ZoomNo - 1]) {
				CameraYpos = ZoomYMiddleMax [ZoomNo - 1];
			}
			this.ZoomCamera.transform.position = new Vector3 (CameraXpos, CameraYpos, 0);
			return;
		}
		if (ZoomOn) {
			// For example, with ZoomNo 0 and Neko at x 3.0, which is past 2.30, the camera x
			// becomes 2.30; with Neko at x 1.0 the camera follows to 1.0.
			if(NekoXPos > ZoomXMin[ZoomNo] && NekoXPos < ZoomXMax[ZoomNo])
			{
				CameraXpos = NekoXPos;	
			}
			if (NekoXPos < ZoomXMin [ZoomNo]) {
				CameraXpos = ZoomXMin [ZoomNo];
			}
			if (NekoXPos > ZoomXMax [ZoomNo]) {
				CameraXpos = ZoomXMax [ZoomNo];
			}
			if(NekoYPos > ZoomYMin[ZoomNo] && NekoYPos < ZoomYMax[ZoomNo])
			{
				CameraYpos = NekoYPos;	
			}
			if (NekoYPos < ZoomYMin [ZoomNo]) {
				CameraYpos = ZoomYMin [ZoomNo];
			}
			if (NekoYPos > ZoomYMax [ZoomNo]) {
				CameraYpos = ZoomYMax [ZoomNo];
			}
			
			this.ZoomCamera.transform.position = new Vector3 (CameraXpos, CameraYpos, 0);		//ぶらん猫の位置にカメラの位置を移動
		}
	}
	// ズームのButton
	public void ZoomBtnPush(){
		// For ZoomNo 1 or 2, successive presses go from zoomed out to intermediate, to full, and
		// back to zoomed out; for ZoomNo 0 they toggle between zoomed out and full.
		AudioController.Play ("決定");
		if (!ZoomOn) {																					// クリックでズームをオン
			if (ZoomNo == 1 || ZoomNo == 2) {
				if (!MiddleFlg) {
					MiddleFlg = true;
					ZoomCamera.ZoomFactor = ZoomMiddle [ZoomNo - 1];
					CameraMove ();
					return;
				}
				// The second press clears the intermediate flag and falls through to full zoom, so
				// this method never leaves both flags set.
				MiddleFlg = false;
			}
			ZoomOn = true;
			ZoomCamera.ZoomFactor = ZoomMax [ZoomNo];
			CameraMove ();
		} else {
			ZoomOn = false;
			ZoomCamera.ZoomFactor = ZoomMin [ZoomNo];
			// Zooming out recenters the camera at the origin; Update then neither pans nor
			// follows, since both flags are false.
			ZoomCamera.transform.position = Vector3.zero;
		}

	}

	public void SwipeOff()
	{
		SwipeOn = false;
	}
}
