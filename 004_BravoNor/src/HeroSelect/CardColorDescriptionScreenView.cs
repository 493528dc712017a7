/*
 * Displays a card color's description: the text, hero icons reparented into a layout, and a color
 * sprite and two frames set from the stored color, plus a dismiss signal. SetCardColor only stores
 * the color, so UpdateView must be called afterwards to apply it to the sprite and both frames.
 */
using System.Collections.Generic;
using BravoNor.CardInspection;
using BravoNor.Common;
using BravoNor.Engine.Components;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.HeroSelect
{
    public class CardColorDescriptionScreenView : View
    {
        public CardInspectionColorSpriteView SpriteView;
        public CardInspectionColorColorizeImageView FrameLeft;
        public CardInspectionColorColorizeImageView FrameRight;
        public TextMeshProUGUI Text;
        public Image IconTemplate;
        public RectTransform Layout;
        public CardColor CardColor;
        public List<string> DescriptionLabels = new List<string>();
        public Signal DismissSignal = new Signal();

        public void SetHeroIcons(Image[] icons)
        {
            foreach (var icon in icons)
            {
                icon.transform.SetParent(Layout, false);
            }
            // Marks the layout for rebuild so that the reparented icons are positioned on the next
            // layout pass.
            LayoutRebuilder.MarkLayoutForRebuild(Layout);
        }

        public void SetDescription(string description)
        {
            Text.text = description;
        }

        public void SetCardColor(CardColor color)
        {
            CardColor = color;
        }

        public void UpdateView()
        {
            SpriteView.SetCardColor(CardColor);
            FrameLeft.SetCardColor(CardColor);
            FrameRight.SetCardColor(CardColor);
        }

        public void OnDismiss()
        {
            DismissSignal.Dispatch();
        }
    }
}
