using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

namespace BravoNor.AgeGate
{
    /// <summary>
    /// Turns a tap on the legal text into the link ID of the tapped TextMeshPro link tag.
    /// </summary>
    public class AgeGateLegalTextView : View, IPointerDownHandler
    {
        public TextMeshProUGUI Text;

        public Signal<string> LinkTapped = new Signal<string>();

        public void OnPointerDown(PointerEventData eventData)
        {
            // Uses the press position, not the current position, so a drag after pressing does not
            // change the link found.
            int linkTappedIndex = TMP_TextUtilities.FindIntersectingLink(Text, eventData.pressPosition, null);
            // A tap outside any link gives a negative index and is ignored.
            if (linkTappedIndex < 0)
            {
                return;
            }

            TMP_LinkInfo linkInfo = Text.textInfo.linkInfo[linkTappedIndex];

            LinkTapped.Dispatch(linkInfo.link);
        }
    }
}
