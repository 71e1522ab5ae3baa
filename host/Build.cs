// The host's scene-building helpers: objects as a Unity scene file would hold them, with blank
// placeholder art.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static class Build
    {
        /// <summary>
        /// Cache of sprites keyed by name, held for the life of the process and never cleared, so
        /// every call for the same name returns the same Sprite object.
        /// </summary>
        static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

        /// <summary>A named blank placeholder picture.</summary>
        public static Sprite Art(string name)
        {
            // On the first request for a name the sprite is made and stored; later requests return
            // that object, so every button drawn with Art("button") shares one sprite.
            if (!sprites.TryGetValue(name, out var s)) sprites[name] = s = new Sprite { name = name };
            return s;
        }
        /// <summary>
        /// Unlike Art this is not cached: each call makes a new AudioClip, even for a name already
        /// used.
        /// </summary>
        public static AudioClip Sound(string name) => new AudioClip { name = name };

        /// <summary>
        /// The types go to the GameObject constructor, which adds them as components; SetParent
        /// with worldPositionStays false makes the following localPosition relative to the parent,
        /// and with a null parent the object stays at the scene root.
        /// </summary>
        public static GameObject Obj(string name, Transform parent, float x = 0, float y = 0, params Type[] types)
        {
            var go = new GameObject(name, types);
            if (parent != null) go.transform.SetParent(parent, false);
            go.transform.localPosition = new Vector3(x, y, 0);
            return go;
        }

        /// <summary>A UI element: a RectTransform of that size at that place under its parent.</summary>
        public static GameObject UI(string name, Transform parent, float x, float y, float w, float h, params Type[] types)
        {
            // RectTransform is appended to the requested types; on a new GameObject it replaces
            // the plain Transform, which is what lets the cast below succeed.
            var all = new List<Type>(types) { typeof(RectTransform) };
            var go = Obj(name, parent, x, y, all.ToArray());
            ((RectTransform)go.transform).sizeDelta = new Vector2(w, h);
            return go;
        }

        /// <summary>
        /// A null color gives white, and a null art name falls back to the object's own name, so
        /// Img("X", …) draws Art("X").
        /// </summary>
        public static Image Img(string name, Transform parent, float x, float y, float w, float h, Color? color = null, string art = null)
        {
            var image = UI(name, parent, x, y, w, h).AddComponent<Image>();
            image.color = color ?? Color.white;
            image.sprite = Art(art ?? name);
            return image;
        }

        public static Text Txt(string name, Transform parent, float x, float y, string text, int size = 30, float w = 400, float h = 60)
        {
            var t = UI(name, parent, x, y, w, h).AddComponent<Text>();
            t.text = text;
            t.fontSize = size;
            return t;
        }

        /// <summary>A UI button with a label, wired to its manager's method as a scene wires it.</summary>
        public static Button Btn(string name, Transform parent, float x, float y, float w, float h, Action click, string label = null)
        {
            // Always draws the shared "button" sprite whatever the name; a null click leaves the
            // button with no listener, and a label becomes a child Text as large as the button.
            var go = UI(name, parent, x, y, w, h);
            go.AddComponent<Image>().sprite = Art("button");
            var button = go.AddComponent<Button>();
            if (click != null) button.onClick.AddListener(click);
            if (label != null) Txt(name + "文字", go.transform, 0, 0, label, 30, w, h);
            return button;
        }

        /// <summary>
        /// Scale is applied to x and y only; z stays 1.
        /// </summary>
        public static SpriteRenderer Spr(string name, Transform parent, float x, float y, float scale = 1, string art = null, params Type[] types)
        {
            var go = Obj(name, parent, x, y, types);
            go.transform.localScale = new Vector3(scale, scale, 1);
            var r = go.AddComponent<SpriteRenderer>();
            r.sprite = Art(art ?? name);
            return r;
        }

        /// <summary>
        /// Calls make once per index from 0 to n-1 in order; n of 0 yields an empty array, and a
        /// negative n throws when the array is created.
        /// </summary>
        public static T[] Many<T>(int n, Func<int, T> make)
        {
            var list = new T[n];
            for (int i = 0; i < n; i++) list[i] = make(i);
            return list;
        }
    }
}
