// Stand-in for the Unity engine's Time and Input (no Unity here): frames at the set rate (1/60 s by default) and input set by the host.
namespace UnityEngine
{
    public static class Time
    {
        // A frame lasts vSyncCount refreshes of a 60 Hz display; with vSync off, 1 / targetFrameRate when set, else 1/60 s.
        internal static double Step
        {
            get { return QualitySettings.vSyncCount > 0 ? QualitySettings.vSyncCount / 60.0 : Application.targetFrameRate > 0 ? 1.0 / Application.targetFrameRate : 1.0 / 60.0; }
        }
        internal static double timeD, realD, levelD;

        public static float timeScale { get; set; } = 1f;
        public static float deltaTime { get; private set; }
        public static float time { get { return (float)timeD; } }
        public static float realtimeSinceStartup { get { return (float)realD; } }
        public static float timeSinceLevelLoad { get { return (float)levelD; } }
        /// <summary>
        /// Only stored: nothing here caps deltaTime with it, as Unity does.
        /// </summary>
        public static float maximumDeltaTime { get; set; } = 1f / 3f;
        public static int frameCount { get; private set; }

        internal static void Advance()
        {
            frameCount++;
            double step = Step;
            deltaTime = (float)(step * timeScale);
            timeD += step * timeScale;
            levelD += step * timeScale;
            realD += step;
        }

        internal static void Reset()
        {
            timeScale = 1f;
            QualitySettings.vSyncCount = 1;
            Application.targetFrameRate = -1;
            deltaTime = 0;
            timeD = realD = levelD = 0;
            frameCount = 0;
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static Touch[] current = new Touch[0];
        static bool mouseDown;

        public static int touchCount { get { return current.Length; } }
        public static Touch GetTouch(int index) { return current[index]; }
        public static Vector3 mousePosition { get; private set; }
        /// <summary>
        /// True for as long as the host's flag is set, not just in the frame the button went down
        /// as in Unity.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }

        public static void SetTouches(params Touch[] touches) { current = touches ?? new Touch[0]; }

        public static void SetMouse(Vector3 position, bool down)
        {
            mousePosition = position;
            mouseDown = down;
        }

        public static void Clear()
        {
            current = new Touch[0];
            mousePosition = Vector3.zero;
            mouseDown = false;
        }
    }
}
