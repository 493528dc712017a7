/*
 * Adapts a mesh-based TextMeshPro component to SettableText by assigning its text property
 * directly.
 */
using BravoNor.Common;
using TMPro;

namespace BravoNor.Common
{
    public class TextMeshProSettableText : SettableText
    {
        private readonly TextMeshPro Target;
        
        public TextMeshProSettableText( TextMeshPro target )
        {
            Target = target;
        }

        public void SetText( string text )
        {
            Target.text = text;
        }
    }
}
