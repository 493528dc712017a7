/*
 * Adapts a TaggedTextView to SettableText, routing text through SetTextFromTaggedText instead of
 * plain assignment.
 */
using BravoNor.Common;
using BravoNor.UI;

namespace BravoNor.Common
{
    public class TaggedTextViewSettableText : SettableText
    {
        private readonly TaggedTextView Target;
        
        public TaggedTextViewSettableText( TaggedTextView target )
        {
            Target = target;
        }

        public void SetText( string text )
        {
            Target.SetTextFromTaggedText( text );
        }
    }
}
