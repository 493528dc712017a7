/*
 * Adapts a Unity UI Text component to SettableText by assigning its text directly.
 */
using BravoNor.Common;
using UnityEngine.UI;

namespace BravoNor.Common
{
    public class UnityTextSettableText : SettableText
    {
        private readonly Text Target;
        
        public UnityTextSettableText( Text target )
        {
            Target = target;
        }

        public void SetText( string text )
        {
            Target.text = text;
        }
    }
}
