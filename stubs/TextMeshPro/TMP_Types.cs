// Stand-in for TextMesh Pro's small types: the style/alignment/overflow enums, the font asset, and the link and text
// information a text exposes.
using UnityEngine;

namespace TMPro
{
    [System.Flags]
    public enum FontStyles
    {
        Normal = 0,
        Bold = 1
    }

    public enum TextAlignmentOptions
    {
        TopLeft,
        Center
    }

    public enum TextOverflowModes
    {
        Overflow
    }

    public class TextMeshProFont : ScriptableObject
    {
    }

    /// <summary>A &lt;link="id"&gt; span of a text: its id and the visible characters it covers.</summary>
    public struct TMP_LinkInfo
    {
        internal int firstCharacterIndex;
        internal int characterCount;

        public string link { get; internal set; }
    }

    public class TMP_TextInfo
    {
        public TMP_LinkInfo[] linkInfo { get; internal set; }
    }
}
