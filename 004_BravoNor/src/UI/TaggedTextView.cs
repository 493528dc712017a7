using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

namespace BravoNor.UI
{
    /// <summary>
    /// Text that is shown through inline tag conversion (its mediator translates keys and converts
    /// tags), and that reports taps on its link tags. A link id may carry a parameter after '='.
    /// </summary>
    public class TaggedTextView : View, IPointerClickHandler
    {
        private const char LINK_PARAM_SPLIT_CHAR = '=';

        public TextMeshProUGUI Text;

        /// <summary>Link index, link id, link parameter (empty when none) and tap point in the text's space.</summary>
        public Signal<int, string, string, Vector2> OnLinkTapped = new Signal<int, string, string, Vector2>();
        public Signal OnNonLinkTapped = new Signal();

        /// <summary>Dispatched when a key or tagged text is set; the mediator then updates the text.</summary>
        public Signal TextRequestedSignal = new Signal();

        public string LocalizationKey { get; private set; }
        public string TaggedText { get; private set; }

        public void SetTextFromLocalizationKey(string localizationKey)
        {
            LocalizationKey = localizationKey;
            TaggedText = null;
            TextRequestedSignal.Dispatch();
        }

        public void SetTextFromTaggedText(string taggedText)
        {
            LocalizationKey = null;
            TaggedText = taggedText;
            TextRequestedSignal.Dispatch();
        }

        public void SetConvertedText(string text)
        {
            Text.text = text;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            int linkIndex = TMP_TextUtilities.FindIntersectingLink(Text, eventData.pressPosition, null);
            if (linkIndex < 0)
            {
                OnNonLinkTapped.Dispatch();
                return;
            }

            string link = Text.textInfo.linkInfo[linkIndex].link;
            string param = string.Empty;
            int splitIndex = link.IndexOf(LINK_PARAM_SPLIT_CHAR);
            if (splitIndex >= 0)
            {
                param = link.Substring(splitIndex + 1);
                link = link.Substring(0, splitIndex);
            }
            Vector2 tapPoint;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(Text.rectTransform, eventData.pressPosition, null, out tapPoint);
            OnLinkTapped.Dispatch(linkIndex, link, param, tapPoint);
        }
    }
}
