// Stand-in for the Unity engine: the immediate-mode GUI that debug OnGUI code calls (nothing is drawn, but what a frame's
// OnGUI draws is kept for the host's `show`, and a `tap TEXT` presses its button of that text in the next frame; text
// fields keep their text, scroll views keep their position), GUIStyle/GUISkin, and Font.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class GUIStyleState
    {
        public Color textColor { get; set; } = Color.black;
    }

    public class GUIStyle
    {
        public GUIStyleState normal { get; } = new GUIStyleState();
        public int fontSize { get; set; }
        public FontStyle fontStyle { get; set; }
        public TextAnchor alignment { get; set; }
        public TextClipping clipping { get; set; }
    }

    public sealed class GUISkin : Object
    {
        public GUIStyle label { get; set; } = new GUIStyle();
        public GUIStyle textField { get; set; } = new GUIStyle();
    }

    public sealed class GUILayoutOption
    {
        internal GUILayoutOption(string kind, float value)
        {
            Kind = kind;
            Value = value;
        }

        internal string Kind { get; private set; }
        internal float Value { get; private set; }
    }

    public class GUI
    {
        static GUISkin sSkin;
        static readonly List<string> sDrawn = new List<string>();
        static string sPress;

        // The OnGUI calls of one frame; a press not drawn in it is dropped.
        internal static void Frame()
        {
            sDrawn.Clear();
            Lifecycle.Broadcast("OnGUI");
            sPress = null;
        }

        // What the last frame's OnGUI drew, one line each.
        internal static List<string> Drawn
        {
            get { return sDrawn; }
        }

        // Presses the button of that text in the next frame, if the last one drew it.
        internal static bool Press(string text)
        {
            if (!sDrawn.Contains(Line("button", text)))
            {
                return false;
            }
            sPress = text;
            return true;
        }

        static string Line(string kind, string text)
        {
            return kind + " " + UI.Graphic.Quote(text ?? "");
        }

        static bool Draw(string kind, string text)
        {
            sDrawn.Add(Line(kind, text));
            if (kind != "button" || sPress != text)
            {
                return false;
            }
            sPress = null;
            return true;
        }

        public static Color color { get; set; } = Color.white;

        public static GUISkin skin
        {
            get { return sSkin ?? (sSkin = new GUISkin()); }
            set { sSkin = value; }
        }

        public static void Label(Rect position, string text)
        {
            Draw("label", text);
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Draw("label", text);
        }

        public static bool Button(Rect position, string text)
        {
            return Draw("button", text);
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            return Draw("button", text);
        }

        public static string TextField(Rect position, string text)
        {
            Draw("field", text);
            return text;
        }

        public static string TextField(Rect position, string text, GUIStyle style)
        {
            Draw("field", text);
            return text;
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            sDrawn.Add("texture " + UI.Graphic.NameOf(image));
        }

        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
        {
            return scrollPosition;
        }

        public static void EndScrollView()
        {
        }
    }

    public class GUILayout
    {
        public static GUILayoutOption Width(float width)
        {
            return new GUILayoutOption("width", width);
        }

        public static GUILayoutOption Height(float height)
        {
            return new GUILayoutOption("height", height);
        }

        public static bool Button(string text, params GUILayoutOption[] options)
        {
            return GUI.Button(new Rect(), text);
        }
    }

    public sealed class Font : Object
    {
        public Font()
        {
        }

        public Font(string name)
        {
            this.name = name;
        }

        // The font files under /usr/share/fonts (names without extension), else a phone's usual families.
        public static string[] GetOSInstalledFontNames()
        {
            SortedSet<string> names = new SortedSet<string>(StringComparer.OrdinalIgnoreCase);
            if (Directory.Exists("/usr/share/fonts"))
            {
                foreach (string file in Directory.EnumerateFiles("/usr/share/fonts", "*.*", SearchOption.AllDirectories))
                {
                    string ext = Path.GetExtension(file).ToLowerInvariant();
                    if (ext == ".ttf" || ext == ".otf" || ext == ".ttc")
                    {
                        names.Add(Path.GetFileNameWithoutExtension(file));
                    }
                }
            }
            if (names.Count == 0)
            {
                return new[] { "DroidSansFallback", "NotoSansCJK-Regular", "Roboto-Bold", "Roboto-Regular" };
            }
            string[] result = new string[names.Count];
            names.CopyTo(result);
            return result;
        }
    }
}
