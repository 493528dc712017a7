// Stand-in for TextMesh Pro's TMP_Text, TextMeshProUGUI (UI text) and TextMeshPro (world text): plain holders of the
// text and its settings. Nothing is drawn; a plain layout stands in for the glyphs where the code asks for geometry:
// rich-text tags are not shown, every character advances half the font size, lines ("\n") are 1.2 font sizes apart.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : MaskableGraphic
    {
        private static readonly Regex Tag = new Regex("<(/?)([a-zA-Z]+)(?:=\"?([^\">]*)\"?)?[^>]*>");
        private static readonly Regex Placeholder = new Regex(@"\{(\d)(?::(\d))?\}");

        [SerializeField]
        private string m_text = string.Empty;

        public string text
        {
            get { return m_text; }
            set { m_text = value ?? string.Empty; hasChanged = true; }
        }

        public FontStyles fontStyle { get; set; }
        public float fontSize { get; set; } = 36f;
        public float fontSizeMin { get; set; } = 18f;
        public float fontSizeMax { get; set; } = 72f;
        public bool enableAutoSizing { get; set; }
        public bool enableWordWrapping { get; set; } = true;
        public TextOverflowModes OverflowMode { get; set; }
        public TextAlignmentOptions alignment { get; set; }
        public float lineSpacing { get; set; }
        public Vector4 margin { get; set; }
        public TextMeshProFont font { get; set; }
        public Material fontSharedMaterial { get; set; }
        public Material fontMaterial { get; set; }
        public bool hasChanged { get; set; }

        /// <summary>Recomputes the material padding for the current style; headless there is no mesh, so it marks the
        /// text for a new layout.</summary>
        public void UpdateMeshPadding()
        {
            hasChanged = true;
        }

        public void SetText(string text)
        {
            this.text = text;
        }

        /// <summary>Fills {0} and {1} with the numbers; {0:2} shows two decimals.</summary>
        public void SetText(string text, float arg0)
        {
            SetText(text, arg0, 0f);
        }

        public void SetText(string text, float arg0, float arg1)
        {
            this.text = text == null ? null : Placeholder.Replace(text, m =>
            {
                float value = m.Groups[1].Value == "0" ? arg0 : m.Groups[1].Value == "1" ? arg1 : 0f;
                return m.Groups[2].Success
                    ? value.ToString("F" + m.Groups[2].Value, CultureInfo.InvariantCulture)
                    : value.ToString(CultureInfo.InvariantCulture);
            });
        }

        /// <summary>The text with its tags removed, and the links found in it.</summary>
        public TMP_TextInfo textInfo
        {
            get
            {
                var links = new List<TMP_LinkInfo>();
                Parse(links);
                return new TMP_TextInfo { linkInfo = links.ToArray() };
            }
        }

        private string Parse(List<TMP_LinkInfo> links)
        {
            var visible = new StringBuilder();
            int last = 0;
            int openLink = -1;
            foreach (Match tag in Tag.Matches(m_text))
            {
                visible.Append(m_text, last, tag.Index - last);
                last = tag.Index + tag.Length;
                if (!string.Equals(tag.Groups[2].Value, "link", StringComparison.OrdinalIgnoreCase) || links == null)
                {
                    continue;
                }
                if (tag.Groups[1].Value.Length == 0)
                {
                    links.Add(new TMP_LinkInfo { link = tag.Groups[3].Value, firstCharacterIndex = visible.Length });
                    openLink = links.Count - 1;
                }
                else if (openLink >= 0)
                {
                    TMP_LinkInfo info = links[openLink];
                    info.characterCount = visible.Length - info.firstCharacterIndex;
                    links[openLink] = info;
                    openLink = -1;
                }
            }
            visible.Append(m_text, last, m_text.Length - last);
            return visible.ToString();
        }

        private string[] Lines()
        {
            return Parse(null).Split('\n');
        }

        private float Advance { get { return fontSize * 0.5f; } }

        private float LineHeight { get { return fontSize * (1.2f + lineSpacing / 100f); } }

        /// <summary>Width of the longest line plus the side margins.</summary>
        public float preferredWidth
        {
            get
            {
                int longest = 0;
                foreach (string line in Lines())
                {
                    longest = Math.Max(longest, line.Length);
                }
                return longest * Advance + margin.x + margin.z;
            }
        }

        /// <summary>Index among the visible characters of the one at a point of the rectangle's local space; -1 if none.</summary>
        internal int CharacterAt(Vector2 local)
        {
            RectTransform rt = rectTransform;
            if (rt == null)
            {
                return -1;
            }
            Rect r = rt.rect;
            float left = r.xMin + margin.x, right = r.xMax - margin.z, top = r.yMax - margin.y, bottom = r.yMin + margin.w;
            string[] lines = Lines();
            bool center = alignment == TextAlignmentOptions.Center;
            float y = center ? (top + bottom + lines.Length * LineHeight) / 2f : top;
            int offset = 0;
            foreach (string line in lines)
            {
                if (local.y <= y && local.y > y - LineHeight)
                {
                    float x = center ? (left + right - line.Length * Advance) / 2f : left;
                    int index = (int)Math.Floor((local.x - x) / Advance);
                    return index >= 0 && index < line.Length ? offset + index : -1;
                }
                y -= LineHeight;
                offset += line.Length + 1;
            }
            return -1;
        }
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }

    public class TextMeshPro : TMP_Text
    {
    }
}
