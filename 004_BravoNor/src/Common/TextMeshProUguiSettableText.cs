/*
 * Adapts a TextMeshProUGUI canvas label to SettableText by assigning its text property directly.
 */
using BravoNor.Common;
using TMPro;

namespace BravoNor.Common
{
    public class TextMeshProUguiSettableText : SettableText
    {
        private readonly TextMeshProUGUI Target;
        
        public TextMeshProUguiSettableText( TextMeshProUGUI target )
        {
            Target = target;
        }

        public void SetText( string text )
        {
            Target.text = text;
        }
    }
}
