// The example host: does the engine's part for the game's scripts (no Unity here). It starts the server
// stand-in, registers the scenes and Resources assets, and turns commands into what the engine delivers.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Host
{
    public static class Program
    {
        /// <summary>
        /// Reads commands from the file named by the first argument, or from standard input, until
        /// end of input. Start runs before the first command and Stop after the last, and the exit
        /// code is 0.
        /// </summary>
        public static int Main(string[] args)
        {
            Start();
            TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
            string line;
            while ((line = input.ReadLine()) != null)
            {
                Run(line);
            }
            Stop();
            return 0;
        }

        /// <summary>What the engine and the device do before the first scene: server, screen, scenes, assets.</summary>
        public static void Start()
        {
            StubServer.Start();
            // Tap(string) uses these dimensions as the on-screen bounds.
            Screen.width = 720;
            Screen.height = 1280;
            Scenes.Register();
        }

        public static void Stop()
        {
            // Preferences are saved before the server stops.
            PlayerPrefs.Save();
            StubServer.Stop();
        }

        /// <summary>Runs one command line.</summary>
        public static void Run(string line)
        {
            // Text after '#' is dropped; splitting with a null separator splits on whitespace, and
            // a blank or comment-only line returns without echoing.
            int hash = line.IndexOf('#');
            if (hash >= 0) line = line.Substring(0, hash);
            string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) return;
            Console.WriteLine("> " + string.Join(" ", w));
            switch (w[0])
            {
                case "scene": Application.LoadLevel(w[1]); break;
                case "frames": Engine.Frames(int.Parse(w[1])); break;
                case "seconds": Engine.Seconds(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
                case "click": Click(w[1]); break;
                case "tap":
                    // Three words mean a screen point, for example "tap 360 640"; two words name
                    // an object to tap.
                    if (w.Length > 2) Tap(new Vector2(Num(w[1]), Num(w[2])));
                    else Tap(w[1]);
                    break;
                case "send": Send(w[1], w[2], w.Length > 3 ? w[3] : null); break;
                case "show": Show(w[1]); break;
                case "prefs":
                    foreach (var kv in PlayerPrefs.All) Console.WriteLine("  " + kv.Key + " = " + kv.Value);
                    break;
                default: Console.WriteLine("[host] unknown command " + w[0]); break;
            }
        }

        static float Num(string s)
        {
            // Parsing with the invariant culture means "1.5" reads as one and a half whatever the
            // machine's locale.
            return float.Parse(s, CultureInfo.InvariantCulture);
        }

        /// <summary>An NGUI click: the button's onClick delegates run, unless its collider is off.</summary>
        public static bool Click(string name)
        {
            // GameObject.Find returns only active objects, so buttons inside hidden panels are
            // refused here.
            GameObject go = GameObject.Find(name);
            UIButton button = go != null ? go.GetComponent<UIButton>() : null;
            // The click is refused when there is no UIButton or when either a 2D or a 3D collider
            // exists but is disabled; for example, StageSelect's stage buttons start with their
            // colliders off.
            if (button == null || (go.collider2D != null && !go.collider2D.enabled) || (go.collider != null && !go.collider.enabled))
            {
                Console.WriteLine("[host] " + name + " cannot be clicked");
                return false;
            }
            Engine.InFrame(() => EventDelegate.Execute(button.onClick));
            return true;
        }

        /// <summary>Taps the named object where a camera shows it.</summary>
        public static bool Tap(string name)
        {
            GameObject go = GameObject.Find(name);
            if (go == null)
            {
                Console.WriteLine("[host] no object " + name);
                return false;
            }
            // The highest-depth camera is tried first, and the first one whose projection of the
            // object lands inside 0..width by 0..height, bounds included, supplies the point.
            foreach (Camera cam in Camera.allCameras.OrderByDescending(c => c.depth))
            {
                Vector3 p = cam.WorldToScreenPoint(go.transform.position);
                if (p.x >= 0 && p.y >= 0 && p.x <= Screen.width && p.y <= Screen.height)
                {
                    Tap(new Vector2(p.x, p.y));
                    return true;
                }
            }
            Console.WriteLine("[host] " + name + " is off screen");
            return false;
        }

        /// <summary>A finger and the mouse press at a point for one frame and are released on the next.</summary>
        public static void Tap(Vector2 point)
        {
            // The press and the release each get their own frame, delivered as both touch and
            // mouse input, and Input.Clear then leaves no input held over.
            Input.SetTouches(new Touch { phase = TouchPhase.Began, position = point });
            Input.SetMouse(point, true);
            Engine.MouseDown(point);
            Engine.Frame();
            Input.SetTouches(new Touch { phase = TouchPhase.Ended, position = point });
            Input.SetMouse(point, false);
            Engine.Frame();
            Input.Clear();
        }

        public static void Send(string name, string message, string arg)
        {
            GameObject go = GameObject.Find(name);
            if (go == null)
            {
                Console.WriteLine("[host] no object " + name);
                return;
            }
            int i;
            bool b;
            object value = arg;
            // The argument is tried as an int first, then as a bool, and otherwise stays a string:
            // "3" becomes 3, "true" becomes true, "abc" stays text. With no argument, both parses
            // fail and the message is sent without a value.
            if (int.TryParse(arg, out i)) value = i;
            else if (bool.TryParse(arg, out b)) value = b;
            Engine.InFrame(() => { if (value == null) go.SendMessage(message); else go.SendMessage(message, value); });
        }

        public static void Show(string name)
        {
            GameObject go = GameObject.Find(name);
            if (go == null)
            {
                Console.WriteLine("  " + name + ": not active");
                return;
            }
            // The line lists position and scale, then adds details only for the components that
            // are present.
            string s = "  " + name + ": active, position " + go.transform.position + ", scale " + go.transform.localScale;
            UISprite sprite = go.GetComponent<UISprite>();
            if (sprite != null) s += ", sprite " + sprite.spriteName + (sprite.enabled ? "" : " (hidden)") + " alpha " + sprite.color.a;
            tk2dSprite tk = go.GetComponent<tk2dSprite>();
            if (tk != null) s += ", sprite " + tk.CurrentSprite;
            UILabel label = go.GetComponent<UILabel>();
            if (label != null) s += ", label \"" + label.text + "\" " + label.color + (label.enabled ? "" : " (hidden)");
            tk2dSpriteAnimator anim = go.GetComponent<tk2dSpriteAnimator>();
            if (anim != null) s += ", clip " + anim.CurrentClipName;
            if (go.renderer != null) s += ", renderer " + (go.renderer.enabled ? "on" : "off");
            if (go.collider != null) s += ", collider " + (go.collider.enabled ? "on" : "off");
            if (go.collider2D != null) s += ", collider2D " + (go.collider2D.enabled ? "on" : "off");
            Console.WriteLine(s);
        }
    }
}
