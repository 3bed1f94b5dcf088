// Stand-in for the engine's immediate-mode GUI. Nothing is rendered: each call of a frame is
// recorded (kind, rect, style or texture name, text), and a tap is answered by the first button
// whose rect holds both its press and its release.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public class GUI
    {
        /// <summary>
        /// One recorded GUI call.
        /// </summary>
        public sealed class Call
        {
            public string Kind;
            public string Name;
            public string Text;
            public Rect Rect;

            public Vector2 Centre
            {
                get { return new Vector2(Rect.x + Rect.width / 2f, Rect.y + Rect.height / 2f); }
            }

            public override string ToString()
            {
                string line = string.Format(CultureInfo.InvariantCulture, "{0} {1} ({2:0},{3:0},{4:0},{5:0})",
                    Kind, string.IsNullOrEmpty(Name) ? "-" : Name, Rect.x, Rect.y, Rect.width, Rect.height);
                return Text == null ? line : line + " \"" + Text.Replace("\n", "\\n") + "\"";
            }
        }

        internal static List<Call> s_Frame = new List<Call>();
        internal static List<Call> s_Last = new List<Call>();
        internal static string s_Typed;
        private static int s_FocusedField = -1;
        private static int s_FieldIndex;
        private static bool s_TapPending;
        private static Vector2 s_TapPress;
        private static Vector2 s_TapRelease;

        public static GUISkin skin = new GUISkin();
        public static Color color = Color.white;

        internal static void BeginFrame()
        {
            s_Frame = new List<Call>();
            s_FieldIndex = 0;
            s_TapPending = Input.TapReleased(out s_TapPress, out s_TapRelease);
        }

        internal static void EndFrame()
        {
            s_Last = s_Frame;
            s_TapPending = false;
            s_Typed = null;
        }

        internal static void Reset()
        {
            s_Frame = new List<Call>();
            s_Last = new List<Call>();
            s_Typed = null;
            s_FocusedField = -1;
            skin = new GUISkin();
            color = Color.white;
        }

        private static void Record(string kind, string name, string text, Rect rect)
        {
            s_Frame.Add(new Call { Kind = kind, Name = name, Text = text, Rect = rect });
        }

        public static bool Button(Rect position, string text)
        {
            return Button(position, text, skin != null ? skin.button : null);
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Record("Button", style != null ? style.name : null, text, position);
            if (s_TapPending && position.Contains(s_TapPress) && position.Contains(s_TapRelease))
            {
                s_TapPending = false;
                return true;
            }
            return false;
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Record("Label", style != null ? style.name : null, text, position);
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            if (image == null)
            {
                Debug.LogWarning("GUI.DrawTexture: texture is null");
                return;
            }
            Record("Texture", image.name, null, position);
        }

        /// <summary>
        /// A tap inside the field focuses it; typed text goes to the focused field.
        /// </summary>
        public static string TextField(Rect position, string text, GUIStyle style)
        {
            int index = s_FieldIndex++;
            if (s_TapPending && position.Contains(s_TapRelease))
            {
                s_FocusedField = index;
            }
            if (index == s_FocusedField && s_Typed != null)
            {
                text += s_Typed;
                s_Typed = null;
            }
            Record("TextField", style != null ? style.name : null, text, position);
            return text;
        }
    }

    /// <summary>
    /// There are only two members, and MiddleCenter comes first, so a new GUIStyle here starts
    /// MiddleCenter aligned; Unity's enum has nine anchors, and a new Unity style starts UpperLeft.
    /// </summary>
    public enum TextAnchor
    {
        MiddleCenter,
        LowerCenter
    }

    public class GUIStyleState
    {
        public Color textColor = Color.black;
    }

    public class GUIStyle
    {
        private const int DefaultFontSize = 13;

        public string name = string.Empty;
        public Font font;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
        public TextAnchor alignment;
        public bool wordWrap;
        public Vector2 contentOffset;

        private float Size
        {
            get { return fontSize > 0 ? fontSize : (font != null && font.fontSize > 0 ? font.fontSize : DefaultFontSize); }
        }

        /// <summary>
        /// Measures text from the font size: half the size a character, the size a line.
        /// </summary>
        public Vector2 CalcSize(GUIContent content)
        {
            // Unity measures real glyphs and adds the style's padding; here a size 13 "Play"
            // measures 4 × 13 / 2 = 26 by 13.
            string[] lines = (content.text ?? string.Empty).Split('\n');
            return new Vector2(lines.Max(l => l.Length) * Size / 2f, lines.Length * Size);
        }

        public float CalcHeight(GUIContent content, float width)
        {
            int lines = 0;
            foreach (string line in (content.text ?? string.Empty).Split('\n'))
            {
                // Wrapping is estimated from character counts, unlike Unity's word-by-word wrap:
                // at size 13, a 30-character line in a box 100 wide needs ceil(195 / 100) = 2
                // lines, so 26 high.
                lines += wordWrap && width > 0 ? Math.Max(1, (int)Math.Ceiling(line.Length * Size / 2f / width)) : 1;
            }
            return lines * Size;
        }
    }

    public class GUISkin : Object
    {
        public GUIStyle box = new GUIStyle { name = "box" };
        public GUIStyle button = new GUIStyle { name = "button" };
        public GUIStyle label = new GUIStyle { name = "label" };
    }

    public class GUIContent
    {
        public string text;

        public GUIContent(string text)
        {
            this.text = text;
        }
    }

    public class Font : Object
    {
        public int fontSize { get; private set; }

        public Font(string name)
        {
            this.name = name;
        }

        public static Font CreateDynamicFontFromOSFont(string fontname, int size)
        {
            return new Font(fontname) { fontSize = size };
        }
    }
}
