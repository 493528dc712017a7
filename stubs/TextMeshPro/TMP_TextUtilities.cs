// Stand-in for TextMesh Pro's TMP_TextUtilities: which link of a text lies under a screen point, on the plain layout
// of TMP_Text.
using UnityEngine;

namespace TMPro
{
    public static class TMP_TextUtilities
    {
        /// <summary>Index in textInfo.linkInfo of the link under the point, or -1.</summary>
        public static int FindIntersectingLink(TMP_Text text, Vector2 position, Camera camera)
        {
            if (text == null || text.rectTransform == null)
            {
                return -1;
            }
            Vector2 local;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(text.rectTransform, position, camera, out local);
            int character = text.CharacterAt(local);
            TMP_LinkInfo[] links = text.textInfo.linkInfo;
            for (int i = 0; character >= 0 && i < links.Length; i++)
            {
                if (character >= links[i].firstCharacterIndex && character < links[i].firstCharacterIndex + links[i].characterCount)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
