// Stand-in for the engine's immediate-mode GUI (GUI, GUILayout, GUISkin, GUIStyle, GUILayoutOption, FontStyle, TextAnchor).
// Headless nothing is drawn (OnGUI is called once a frame); a button is never pressed and a scroll view stays where it is.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum FontStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldAndItalic = 3
    }

    public enum TextAnchor
    {
        UpperLeft = 0,
        UpperCenter = 1,
        UpperRight = 2,
        MiddleLeft = 3,
        MiddleCenter = 4,
        MiddleRight = 5,
        LowerLeft = 6,
        LowerCenter = 7,
        LowerRight = 8
    }

    public sealed class GUILayoutOption
    {
        internal readonly string kind;
        internal readonly object value;

        internal GUILayoutOption(string kind, object value)
        {
            this.kind = kind;
            this.value = value;
        }
    }

    public class GUIStyle
    {
        public GUIStyle()
        {
        }

        public GUIStyle(GUIStyle other)
        {
            name = other.name;
            fixedWidth = other.fixedWidth;
            wordWrap = other.wordWrap;
            fontSize = other.fontSize;
            fontStyle = other.fontStyle;
        }

        public string name { get; set; } = string.Empty;
        public float fixedWidth { get; set; }
        public bool wordWrap { get; set; }
        public int fontSize { get; set; }
        public FontStyle fontStyle { get; set; }

        // As in the engine, a style name stands for the current skin's style of that name.
        public static implicit operator GUIStyle(string str)
        {
            // An unknown name gives a new style of that name here, whereas Unity logs a warning
            // and falls back to the skin's error style.
            return GUI.skin.FindStyle(str) ?? new GUIStyle { name = str };
        }
    }

    public sealed class GUISkin : ScriptableObject
    {
        public GUIStyle box { get; set; } = new GUIStyle { name = "box" };
        public GUIStyle button { get; set; } = new GUIStyle { name = "button" };
        public GUIStyle label { get; set; } = new GUIStyle { name = "label", wordWrap = true };
        public GUIStyle verticalScrollbar { get; set; } = new GUIStyle { name = "verticalscrollbar" };
        public GUIStyle verticalScrollbarThumb { get; set; } = new GUIStyle { name = "verticalscrollbarthumb" };

        public GUIStyle FindStyle(string styleName)
        {
            foreach (GUIStyle style in new[] { box, button, label, verticalScrollbar, verticalScrollbarThumb })
            {
                if (style != null && string.Equals(style.name, styleName, System.StringComparison.OrdinalIgnoreCase))
                {
                    return style;
                }
            }
            return null;
        }
    }

    public static class GUI
    {
        private static GUISkin currentSkin;

        public static GUISkin skin
        {
            get { return currentSkin ?? (currentSkin = ScriptableObject.CreateInstance<GUISkin>()); }
            set { currentSkin = value; }
        }
    }

    public static class GUILayout
    {
        private static readonly Stack<string> groups = new Stack<string>();

        public static GUILayoutOption Width(float width) { return new GUILayoutOption("Width", width); }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption("Height", height); }
        public static GUILayoutOption MinHeight(float minHeight) { return new GUILayoutOption("MinHeight", minHeight); }
        public static GUILayoutOption ExpandHeight(bool expand) { return new GUILayoutOption("ExpandHeight", expand); }

        public static bool Button(string text, params GUILayoutOption[] options) { return false; }
        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { return false; }

        public static void Box(string text, params GUILayoutOption[] options)
        {
        }

        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options)
        {
            groups.Push("ScrollView");
            return scrollPosition;
        }

        public static Vector2 BeginScrollView(Vector2 scrollPosition, GUIStyle horizontalScrollbar, GUIStyle verticalScrollbar, params GUILayoutOption[] options)
        {
            return BeginScrollView(scrollPosition, options);
        }

        public static void EndScrollView() { End("ScrollView"); }
        public static void BeginHorizontal(params GUILayoutOption[] options) { groups.Push("Horizontal"); }
        public static void EndHorizontal() { End("Horizontal"); }
        public static void BeginArea(Rect screenRect) { groups.Push("Area"); }
        public static void EndArea() { End("Area"); }

        private static void End(string kind)
        {
            if (groups.Count == 0 || groups.Pop() != kind)
            {
                Debug.LogError("GUILayout: End" + kind + " without a matching Begin" + kind + ".");
                groups.Clear();
            }
        }
    }
}
