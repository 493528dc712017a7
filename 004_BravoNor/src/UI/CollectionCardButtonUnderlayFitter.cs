/*
 * Sizes a card's button underlay and stacks its buttons below the card, with every size taken as a
 * fraction of the card's rect height. Unity's layout system calls SetLayoutHorizontal and then
 * SetLayoutVertical during a rebuild. Every setter here only marks the layout for rebuild and does
 * not lay out directly. RolloutAmount, from 0 to 1, sets how much of the button stack the
 * underlay's height includes; the owning view drives it with a tween.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace BravoNor.UI
{
    [ExecuteInEditMode]
    public class CollectionCardButtonUnderlayFitter : UIBehaviour, ILayoutSelfController
    {
        public List<RectTransform> ControlledButtons = new List<RectTransform>();
        public RectTransform CardRectTransform;

        public float ButtonHeightAsFractionOfCardHeight;
        public float ButtonSpacingAsFractionOfCardHeight;
        public float BorderAsFractionOfCardHeight;

        private int ActiveButtonCount = 0;
        private float InternalRolloutAmount;

        public float RolloutAmount
        {
            get { return InternalRolloutAmount; }
            set
            {
                InternalRolloutAmount = value;
                SetDirty();
            }
        }

        public void SetActiveButtonCount(int count)
        {
            ActiveButtonCount = count;
            SetDirty();
        }

        protected override void OnEnable()
        {
            SetDirty();
        }

        #region Size Management

        protected override void OnRectTransformDimensionsChange()
        {
            SetDirty();
        }

        private void SetDirty()
        {
            if (!IsActive())
                return;

            // Skipped while inactive; OnEnable marks the layout again, so changes made in the
            // meantime are picked up.
            LayoutRebuilder.MarkLayoutForRebuild(transform as RectTransform);
        }

        #endregion

        public void SetLayoutHorizontal()
        {
            var cardWidth = CardRectTransform.rect.width;
            // The underlay is one border wider than the card on each side, while the buttons keep
            // the card's own width with x reset to 0.
            var totalWidth = cardWidth + 2 * GetBorderWidth();

            ((RectTransform) transform).sizeDelta = new Vector2(totalWidth, ((RectTransform) transform).sizeDelta.y);

            var buttonWidth = cardWidth;

            // ControlledButtons needs at least ActiveButtonCount entries, or the indexing throws.
            for (int buttonId = 0; buttonId < ActiveButtonCount; buttonId++)
            {
                var buttonTransform = ControlledButtons[buttonId];
                ControlledButtons[buttonId].anchoredPosition = new Vector2(0, buttonTransform.anchoredPosition.y);
                ControlledButtons[buttonId].sizeDelta = new Vector2(buttonWidth, buttonTransform.sizeDelta.y);
            }
        }

        public void SetLayoutVertical()
        {
            var cardHeight = CardRectTransform.rect.height;
            var borderHeight = GetBorderWidth();
            var buttonHeight = GetButtonHeight();
            var spacing = GetSpacing();

            // Worked example with card height 200 and fractions 0.05, 0.2 and 0.025: border 10,
            // button 40, spacing 5, and two buttons give 10 + 2 * 45 - 5 = 95, so totalHeight runs
            // from 220 at rollout 0 to 315 at rollout 1.
            var fullButtonStackHeight = borderHeight + ActiveButtonCount * (buttonHeight + spacing) - spacing;

            var anchorY = borderHeight;
            var totalHeight = cardHeight + 2 * borderHeight + RolloutAmount * fullButtonStackHeight;

            ((RectTransform) transform).sizeDelta =
                new Vector2(((RectTransform) transform).sizeDelta.x, totalHeight);
            ((RectTransform) transform).anchoredPosition = new Vector2(0, anchorY);

            // Buttons start below the card and both its borders; in the example above, the first
            // sits at -220 and the second at -265.
            var y = borderHeight + cardHeight + borderHeight;

            for (int buttonId = 0; buttonId < ActiveButtonCount; buttonId++)
            {
                var buttonTransform = ControlledButtons[buttonId];
                ControlledButtons[buttonId].anchoredPosition = new Vector2(buttonTransform.anchoredPosition.x, -(y + buttonId * (buttonHeight + spacing)));
                ControlledButtons[buttonId].sizeDelta = new Vector2(buttonTransform.sizeDelta.x, buttonHeight);
            }
        }

        private float GetBorderWidth()
        {
            return BorderAsFractionOfCardHeight * CardRectTransform.rect.height;
        }

        private float GetSpacing()
        {
            return ButtonSpacingAsFractionOfCardHeight * CardRectTransform.rect.height;
        }

        private float GetButtonHeight()
        {
            return ButtonHeightAsFractionOfCardHeight * CardRectTransform.rect.height;
        }
    }
}
