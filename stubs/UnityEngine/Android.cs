// Stand-in for the Unity engine's Android bridge and Handheld (no Unity here): a device profile; SDK calls are printed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AndroidActivityIndicatorStyle { DontShow = -1, Large = 0, InversedLarge = 1, Small = 2, InversedSmall = 3 }

    public static class Handheld
    {
        public static bool IndicatorShown;
        public static AndroidActivityIndicatorStyle IndicatorStyle = AndroidActivityIndicatorStyle.DontShow;

        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style)
        {
            IndicatorStyle = style;
            Console.Out.WriteLine("[indicator] style " + style);
        }

        public static void StartActivityIndicator() { IndicatorShown = true; Console.Out.WriteLine("[indicator] start"); }
        public static void StopActivityIndicator() { IndicatorShown = false; Console.Out.WriteLine("[indicator] stop"); }
    }

    // The display the host chooses; AdManager reads it through DisplayMetrics.
    public static class AndroidDevice
    {
        public static int densityDpi = 320, widthPixels = 720, heightPixels = 1280;
        public static float xdpi = 320f, ydpi = 320f;
    }

    public class AndroidJavaObject : IDisposable
    {
        public static readonly List<string> Calls = new List<string>();
        readonly string className;
        readonly Dictionary<string, object> fields = new Dictionary<string, object>();

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        static object Record(string className, string member, object[] args)
        {
            var shown = new List<string>();
            foreach (var a in args ?? new object[0]) shown.Add(a is AndroidJavaObject o ? o.className : Convert.ToString(a));
            string line = className + "." + member + "(" + string.Join(", ", shown) + ")";
            Calls.Add(line);
            Console.Out.WriteLine("[android] " + line);
            return null;
        }

        object Invoke(string method, object[] args)
        {
            if (className == "android.app.Activity" && method == "getWindowManager") return new AndroidJavaObject("android.view.WindowManager");
            if (className == "android.view.WindowManager" && method == "getDefaultDisplay") return new AndroidJavaObject("android.view.Display");
            if (className == "android.view.Display" && method == "getMetrics" && args.Length == 1 && args[0] is AndroidJavaObject m)
            {
                m.fields["densityDpi"] = AndroidDevice.densityDpi;
                m.fields["widthPixels"] = AndroidDevice.widthPixels;
                m.fields["heightPixels"] = AndroidDevice.heightPixels;
                m.fields["xdpi"] = AndroidDevice.xdpi;
                m.fields["ydpi"] = AndroidDevice.ydpi;
                return null;
            }
            return Record(className, method, args);
        }

        static T As<T>(object v) { return v is T t ? t : default(T); }

        public void Call(string methodName, params object[] args) { Invoke(methodName, args); }
        public T Call<T>(string methodName, params object[] args) { return As<T>(Invoke(methodName, args)); }
        public T Get<T>(string fieldName) { return fields.TryGetValue(fieldName, out var v) ? As<T>(v) : default(T); }

        public T GetStatic<T>(string fieldName)
        {
            if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity") return As<T>(new AndroidJavaObject("android.app.Activity"));
            return As<T>(Record(className, fieldName, null));
        }

        public void CallStatic(string methodName, params object[] args) { Record(className, methodName, args); }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
