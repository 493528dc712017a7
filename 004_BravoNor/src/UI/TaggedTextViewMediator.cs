using BravoNor.Utilities;
using strange.extensions.mediation.impl;

namespace BravoNor.UI
{
    /// <summary>
    /// Fills a TaggedTextView: translates its localization key (if set) and converts the inline tags.
    /// </summary>
    public class TaggedTextViewMediator : Mediator
    {
        [Inject]
        public TaggedTextView View { private get; set; }

        [Inject]
        public LocalizationMapper LocalizationMapper { private get; set; }

        [Inject]
        public InlineTextTagConverter InlineTextTagConverter { private get; set; }

        public override void OnRegister()
        {
            View.TextRequestedSignal.AddListener(UpdateText);
            // Text asked for before registration is shown now.
            UpdateText();
        }

        public override void OnRemove()
        {
            View.TextRequestedSignal.RemoveListener(UpdateText);
        }

        private void UpdateText()
        {
            string taggedText = View.LocalizationKey != null ? LocalizationMapper.TranslateString(View.LocalizationKey) : View.TaggedText;
            if (taggedText == null)
            {
                return;
            }
            View.SetConvertedText(InlineTextTagConverter.Convert(taggedText));
        }
    }
}
