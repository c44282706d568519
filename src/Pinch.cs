/*
 * Drives a tk2dCamera from touch input: one finger pans the camera and two fingers pinch to change
 * its ZoomFactor. Both paths clamp the camera's local position to a box centred on the origin, and
 * the box grows linearly as the zoom rises above the minimum for the chosen ZoomNo. A pinch stores
 * the zoom it applied and the world-space midpoint of the fingers, and panning reads both back to
 * size its bounds. _Start must run before any touch is handled, because it fetches the camera and
 * sets the starting zoom.
 */
using UnityEngine;

public class Pinch : MonoBehaviour
{
    private tk2dCamera ZoomCamera;

    public int ZoomNo = 0;

    /// <summary>
    /// These tables are indexed by ZoomNo, so ZoomNo has to stay between 0 and 2.
    /// </summary>
    private float[] ZoomMin = new float[]{ 0.9f, 0.6f, 0.45f };
    private float[] ZoomMax = new float[]{ 2f, 1.4f, 1.25f };

    /// <summary>
    /// Scale factors that turn the zoom above the minimum into the width and height of the allowed
    /// pan box.
    /// </summary>
    private float[] ZoomX = new float[]{ 5, 8.4f, 12.5f };
    private float[] ZoomY = new float[]{ 4, 5, 7.4f };

    /// <summary>
    /// Extra bound growth, added twice, on an axis where the last pinch midpoint was positive.
    /// </summary>
    private float[] ZoomPlus = new float[]{ 0.25f, 0.8f, 1.5f };

    public float XPos;
    public float YPos;

    private float BackZoomValue;
    private float BackDist;
    private float NewDist;
    private float ZoomValue;
    private float ZoomSpeed = 500;
    private Vector2 BackPos;
    private float NowZoomValue;

    public float Speed = 0.025f;

    public Vector3 CenterPos;

    public void _Start()
    {
        ZoomCamera = gameObject.GetComponent<tk2dCamera>();
        // Starting at the minimum zoom makes the pan box zero-sized, so the camera is held at the
        // origin until a pinch zooms in.
        ZoomCamera.ZoomFactor = ZoomMin[ZoomNo];
        NowZoomValue = ZoomCamera.ZoomFactor;
    }

    void Update()
    {
        if (Input.touchCount == 1)
        {
            Touch t1 = Input.GetTouch(0);

            if (t1.phase == TouchPhase.Began)
            {
                // The pan step is the difference between later deltas and the delta recorded here.
                BackPos = Input.GetTouch(0).deltaPosition;
            }
            else if (t1.phase == TouchPhase.Moved)
            {
                // Pan bounds use NowZoomValue, the zoom set by _Start or the last pinch.
                BackZoomValue = ZoomCamera.ZoomFactor;
                Vector2 NewPos = Input.GetTouch(0).deltaPosition;

                // The camera only moves when at least one axis of the scaled step is non-zero.
                if (new Vector2((BackPos.x - NewPos.x) * (BackZoomValue * Speed), (BackPos.y - NewPos.y) * (BackZoomValue * (Speed / 2))).x != 0 || new Vector2((BackPos.x - NewPos.x) * (BackZoomValue * Speed), (BackPos.y - NewPos.y) * (BackZoomValue * (Speed / 2))).y != 0)
                {
                    Vector3 CameraPos = ZoomCamera.transform.localPosition;

                    if (CenterPos.x > 0)
                    {
                        // Example with ZoomNo 0 and zoom 1.5: (1.5-0.9)*5 = 3, plus 0.6*0.25*2 =
                        // 0.3, so XPos is 3.3 and x is clamped to ±1.65.
                        XPos = ((NowZoomValue - ZoomMin[ZoomNo]) * ZoomX[ZoomNo]) + ((NowZoomValue - ZoomMin[ZoomNo]) * ZoomPlus[ZoomNo] * 2);
                    }
                    else
                    {
                        XPos = ((NowZoomValue - ZoomMin[ZoomNo]) * ZoomX[ZoomNo]);
                    }

                    if (CenterPos.y > 0)
                    {
                        YPos = ((NowZoomValue - ZoomMin[ZoomNo]) * ZoomY[ZoomNo]) + ((NowZoomValue - ZoomMin[ZoomNo]) * ZoomPlus[ZoomNo] * 2);
                    }
                    else
                    {
                        YPos = ((NowZoomValue - ZoomMin[ZoomNo]) * ZoomY[ZoomNo]);
                    }
                    
                    // The vertical step uses half of Speed, and z stays fixed at -10.
                    ZoomCamera.transform.localPosition = new Vector3(
                        Mathf.Clamp(CameraPos.x + ((BackPos.x - NewPos.x) * (BackZoomValue * Speed)), XPos / 2 * -1, XPos / 2),
                        Mathf.Clamp(CameraPos.y + ((BackPos.y - NewPos.y) * (BackZoomValue * (Speed / 2))), YPos / 2 * -1, YPos / 2),
                        -10f);
                }
            }
        }

        if (Input.touchCount >= 2)
        {
            Touch t1 = Input.GetTouch(0);
            Touch t2 = Input.GetTouch(1);

            if (t1.phase == TouchPhase.Began || t2.phase == TouchPhase.Began)
            {
                Debug.Log("PINCH");
                // The distance baseline resets whenever either finger lands, so the zoom does not
                // jump from an old distance.
                BackDist = Vector2.Distance(t1.position, t2.position);
                BackZoomValue = ZoomCamera.ZoomFactor;

                // The midpoint is taken through Camera.main, which is not necessarily ZoomCamera.
                CenterPos = new Vector3((Camera.main.ScreenToWorldPoint(t1.position).x + Camera.main.ScreenToWorldPoint(t2.position).x) / 2, (Camera.main.ScreenToWorldPoint(t1.position).y + Camera.main.ScreenToWorldPoint(t2.position).y) / 2, -10f);
            }
            else if (t1.phase == TouchPhase.Moved && t2.phase == TouchPhase.Moved)
            {
                NewDist = Vector2.Distance(t1.position, t2.position);
                // Example: if the fingers spread from 300 to 350 pixels, (300-350)/500 = -0.1, and
                // negating it gives +0.1, so spreading the fingers raises ZoomFactor.
                ZoomValue = (BackDist - NewDist) / ZoomSpeed;
                ZoomValue = ZoomValue * -1;

                if (ZoomValue != 0)
                {
                    NowZoomValue = ZoomCamera.ZoomFactor + ZoomValue;
                    ZoomCamera.ZoomFactor = Mathf.Clamp(NowZoomValue, ZoomMin[ZoomNo], ZoomMax[ZoomNo]);

                    // Reading the value back means the bounds below use the clamped zoom, not the
                    // raw sum.
                    NowZoomValue = ZoomCamera.ZoomFactor;

                    if (CenterPos.x > 0)
                    {
                        XPos = ((NowZoomValue - ZoomMin[ZoomNo]) * ZoomX[ZoomNo]) + ((NowZoomValue - ZoomMin[ZoomNo]) * ZoomPlus[ZoomNo] * 2);
                    }
                    else
                    {
                        XPos = ((NowZoomValue - ZoomMin[ZoomNo]) * ZoomX[ZoomNo]);
                    }

                    if (CenterPos.y > 0)
                    {
                        YPos = ((NowZoomValue - ZoomMin[ZoomNo]) * ZoomY[ZoomNo]) + ((NowZoomValue - ZoomMin[ZoomNo]) * ZoomPlus[ZoomNo] * 2);
                    }
                    else
                    {
                        YPos = ((NowZoomValue - ZoomMin[ZoomNo]) * ZoomY[ZoomNo]);
                    }

                    // The camera moves to the pinch midpoint, limited to the bounds for the new
                    // zoom.
                    ZoomCamera.transform.localPosition = new Vector3(Mathf.Clamp(CenterPos.x, XPos / 2 * -1, XPos / 2), Mathf.Clamp(CenterPos.y, YPos / 2 * -1, YPos / 2), -10f);

                    // Advancing the baseline makes each frame's zoom change depend only on how far
                    // the fingers moved since the previous frame.
                    BackDist = NewDist;
                    BackZoomValue = ZoomCamera.ZoomFactor;
                }
            }
        }
    }
}
