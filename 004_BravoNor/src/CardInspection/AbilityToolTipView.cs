/*
 * Tooltip view whose Show and Hide fire Animator triggers named by inspector-set strings, with
 * Hide choosing the instant or the animated trigger, plus helpers to place the tooltip rect and
 * force its canvas sort order.
 */
using strange.extensions.mediation.impl;
using TMPro;
using UnityEngine;

namespace BravoNor.CardInspection
{
    public class AbilityToolTipView : View
    {
        public RectTransform ToolTipObject;
        public TextMeshProUGUI Label;
        public Animator Animator;
        public Canvas CanvasOverride;
        
        public string HideTrigger;
        public string ShowTrigger;
        public string HideInstantTrigger;

        public AbilityToolTipView()
        {
        }

        public void SetCanvasOverride(int sortingLayerId, int layerOffset)
        {
            // Without a CanvasOverride the call does nothing; with one, overrideSorting is
            // switched on so the given layer and order apply instead of the parent canvas's.
            if (CanvasOverride != null)
            {
                CanvasOverride.overrideSorting = true;
                CanvasOverride.sortingLayerID = sortingLayerId;
                CanvasOverride.sortingOrder = layerOffset;
            }
        }

        public void Show()
        {
            Animator.SetTrigger(ShowTrigger);
        }

        public void Hide(bool instant)
        {
            Animator.SetTrigger(instant ? HideInstantTrigger : HideTrigger);
        }

        public void SetAnchoredPosition(Vector2 anchoredPosition)
        {
            ToolTipObject.anchoredPosition = anchoredPosition;
        }
    }
}
