/*
 * While this object is pressed, calls the first onPress delegate of its UIEventTrigger once every
 * interval seconds. OnPress records the press state and schedules the first repeat one interval
 * after the press.
 */
using UnityEngine;

public class RepeatButton : MonoBehaviour
{
    public float interval = 0.25f;
    private UIEventTrigger event_action;
    private bool mIsPressed;
    private float mNextClick;

    void Awake()
    {
       event_action = GetComponent<UIEventTrigger>();
    }

    void Start()
    {
    }

    void Update()
    {
        // Real time is used, so repeats continue even when Time.timeScale is zero.
        if (mIsPressed && (Time.realtimeSinceStartup > mNextClick))
        {
            mNextClick = Time.realtimeSinceStartup + interval;
            if (event_action != null) event_action.onPress[0].Execute();
        }
    }

    void OnPress(bool isPressed)
    {
        mIsPressed = isPressed;
        mNextClick = Time.realtimeSinceStartup + interval;
    }
}
