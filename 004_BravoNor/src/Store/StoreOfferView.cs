/*
 * Displays one StoreOffer. SetData copies the heading, the description and the optional colours
 * into the assigned UI components, then shows or hides the special-offer and small-adornment
 * groups depending on whether their text is present.
 */
using UnityEngine;
using UnityEngine.UI;
using BravoNor.Common;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace BravoNor.Store
{
	public class StoreOfferView : View
	{
        public BuyButtonClickedForSkuSignal BuyButtonClickedForSkuSignal;

        public const float HEIGHT = 200f;

        public Transform ImageParent;

        public Image BackgroundImage;
        public Image HeadingImage;
        public TMPro.TextMeshProUGUI Heading;
        public TMPro.TextMeshProUGUI Description;
        public GameObject AngledBanner;
        public TMPro.TextMeshProUGUI AngledBannerText;
        public GameObject SpecialOfferParent;
        public TMPro.TextMeshProUGUI SpecialOfferText;
        public GameObject SmallAdornmentParent;
        public TMPro.TextMeshProUGUI SmallAdornmentText;

        public void SetData(StoreOffer data)
        {
            Heading.text = data.Heading;
            // A null colour keeps the image's current colour, so the colours already on the images
            // act as defaults.
            HeadingImage.color = data.HeadingColor ?? HeadingImage.color;
            BackgroundImage.color = data.BackgroundColor ?? BackgroundImage.color;
            Description.text = data.Description;

            SetupTextWithParentAdornment(data.SpecialOfferText, SpecialOfferParent, SpecialOfferText);
            SetupTextWithParentAdornment(data.SmallAdornmentText, SmallAdornmentParent, SmallAdornmentText);
        }

        private void SetupTextWithParentAdornment(string text, GameObject parent, TMPro.TextMeshProUGUI textComponent)
        {
            // Null or empty text hides the adornment group and leaves its text component
            // unchanged; the parent and the text component may each be unassigned.
            if (string.IsNullOrEmpty(text))
            {
                if(null != parent)
                {
                    parent.SetActive(false);
                }
                return;
            }

            // The text is assigned before the parent is activated, so the group is never shown
            // with its previous text.
            if(null != textComponent)
            {
                textComponent.text = text;
            }

            if(null != parent)
            {
                parent.SetActive(true);
            }
        }
	}
}
