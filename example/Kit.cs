// Helpers the example host uses to build scenes in code (no scene files here): objects, NGUI widgets,
// 2D Toolkit sprites and buttons wired as the scenes' inspector would wire them. Art is a blank placeholder.
using UnityEngine;

namespace Host
{
    public static class Kit
    {
        public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0)
        {
            GameObject go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent, false);
            go.transform.localPosition = new Vector3(x, y, 0);
            return go;
        }

        public static GameObject Hidden(GameObject go)
        {
            go.SetActive(false);
            return go;
        }

        public static UILabel Label(string name, Transform parent, string text = "", float x = 0, float y = 0)
        {
            UILabel label = Obj(name, parent, x, y).AddComponent<UILabel>();
            label.text = text;
            return label;
        }

        public static UISprite Sprite(string name, Transform parent, string sprite = "", float x = 0, float y = 0)
        {
            UISprite s = Obj(name, parent, x, y).AddComponent<UISprite>();
            s.spriteName = sprite;
            return s;
        }

        /// <summary>A 2D Toolkit sprite with its mesh renderer of the given size.</summary>
        public static tk2dSprite Tk(string name, Transform parent, string sprite, float x = 0, float y = 0, float w = 1, float h = 1)
        {
            tk2dSprite s = Obj(name, parent, x, y).AddComponent<tk2dSprite>();
            s.SetSprite(sprite);
            s.GetComponent<Renderer>().size = new Vector3(w, h, 0);
            return s;
        }

        /// <summary>An NGUI button (sprite, 2D collider) whose onClick runs target.method(args).</summary>
        public static UIButton Button(string name, Transform parent, MonoBehaviour target, string method, params object[] args)
        {
            GameObject go = Sprite(name, parent, name).gameObject;
            go.AddComponent<BoxCollider2D>();
            UIButton button = go.AddComponent<UIButton>();
            button.normalSprite = name;
            button.onClick.Add(new EventDelegate(target, method, args));
            return button;
        }

        /// <summary>An orthographic camera; the first one of a scene is the main camera.</summary>
        public static Camera Camera(string name, Transform parent = null, float size = 6.4f, bool main = true)
        {
            GameObject go = Obj(name, parent);
            if (main) go.tag = "MainCamera";
            Camera cam = go.AddComponent<Camera>();
            cam.orthographicSize = size;
            return cam;
        }
    }
}
