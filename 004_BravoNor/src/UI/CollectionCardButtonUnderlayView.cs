/*
 * Drives the strip of action buttons under a collection card. SetButtons picks which buttons show
 * and styles each one from its ButtonStyleType, and AnimVisible or SnapVisible open and close the
 * strip through the fitter's RolloutAmount. Visible holds the target state and is set as soon as a
 * change starts, while a LeanTween value tween feeds RolloutAmount until it completes. Button
 * indices map back to style types through the array last given to SetButtons.
 */
using System;
using System.Collections.Generic;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.UI
{
    public class CollectionCardButtonUnderlayView : MonoBehaviour
    {
        public CollectionCardButtonUnderlayFitter UnderlayFitter;

        /// <summary>
        /// Invalid is what the index lookup returns for a bad index; it has no style, so passing it
        /// to SetButtons throws.
        /// </summary>
        public enum ButtonStyleType
        {
            Invalid,
            Add,
            Remove,
            Info,
            CantAdd,
            CantRemove,
        }

        [Serializable]
        public struct ButtonStyle
        {
            public string LocalizationKey;
            public Color Color;
        }

        public List<HeroesButton> AllButtons;

        public float ExpandTime;
        public LeanTweenType ExpandTweenType;
        public float CollapseTime;
        public LeanTweenType CollapseTweenType;

        public ButtonStyle AddButtonStyle;
        public ButtonStyle CantAddButtonStyle;
        public ButtonStyle CantRemoveButtonStyle;
        public ButtonStyle RemoveButtonStyle;
        public ButtonStyle InfoButtonStyle;

        private LTDescr ActiveTween;
        private bool Visible;
        private ButtonStyleType[] SetButtonStyleTypes;

        public void SetButtons(ButtonStyleType[] styles)
        {
            SetButtonStyleTypes = styles;

            // A null array counts as no buttons; otherwise AllButtons must hold at least as many
            // entries as there are styles.
            var styleCount = styles != null ? styles.Length : 0;
            UnderlayFitter.SetActiveButtonCount(styleCount);

            for (var i = 0; i < styleCount; i++)
            {
                AllButtons[i].gameObject.SetActive(true);
                SetButtonStyle(AllButtons[i], styles[i]);
            }
            for (var i = styleCount; i < AllButtons.Count; i++)
            {
                AllButtons[i].gameObject.SetActive(false);
            }
        }

        public ButtonStyleType GetButtonStyleTypeForButtonIndex(int index)
        {
            // Out-of-range indices, or no array set yet, return Invalid instead of throwing.
            if (SetButtonStyleTypes == null || index < 0 || index >= SetButtonStyleTypes.Length)
            {
                return ButtonStyleType.Invalid;
            }
            return SetButtonStyleTypes[index];
        }

        private void SetButtonStyle(HeroesButton button, ButtonStyleType styleType)
        {
            var style = GetButtonStyleForType(styleType);
            button.SetColor(style.Color);
            button.SetLabel(style.LocalizationKey);
        }

        private ButtonStyle GetButtonStyleForType(ButtonStyleType type)
        {
            switch (type)
            {
                case ButtonStyleType.Add:
                    return AddButtonStyle;
                case ButtonStyleType.Info:
                    return InfoButtonStyle;
                case ButtonStyleType.Remove:
                    return RemoveButtonStyle;
                case ButtonStyleType.CantAdd:
                    return CantAddButtonStyle;
                case ButtonStyleType.CantRemove:
                    return CantRemoveButtonStyle;
                default:
                    // Invalid and any unlisted value throw ArgumentOutOfRangeException.
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }

        public void AnimVisible(bool visible)
        {
            if (visible == Visible)
            {
                return;
            }

            // Any running tween is cancelled first, so an opening and a closing tween do not both
            // write RolloutAmount.
            CancelActiveTween();

            if (visible)
            {
                // Opening activates the object before animating so the rollout can be seen;
                // closing leaves it active until OnTweenComplete.
                gameObject.SetActive(true);
            }

            Visible = visible;
            SetupTween(visible);
        }

        public void SnapVisible(bool visible)
        {
            if (visible == Visible)
            {
                return;
            }

            CancelActiveTween();

            // Jumps straight to fully open or fully closed, with no tween, and sets the active
            // state at once.
            UnderlayFitter.RolloutAmount = visible ? 1f : 0f;

            Visible = visible;
            gameObject.SetActive(visible);
        }

        private void CancelActiveTween()
        {
            if (ActiveTween != null)
            {
                ActiveTween.cancel();
                ActiveTween = null;
            }
        }

        private void SetupTween(bool toVisible)
        {
            // The tween starts from the current RolloutAmount, so reversing mid-animation
            // continues from the partial rollout instead of jumping to an end.
            ActiveTween = TweenFactory.GetInstance()
                .Value(gameObject, OnTweenUpdated, UnderlayFitter.RolloutAmount, toVisible ? 1f : 0f,
                    toVisible ? ExpandTime : CollapseTime);
            ActiveTween.tweenType = toVisible ? ExpandTweenType : CollapseTweenType;

            ActiveTween.onComplete += OnTweenComplete;
        }

        private void OnTweenComplete()
        {
            ActiveTween = null;

            // Visible is checked here because only a finished collapse should deactivate the
            // object.
            if (!Visible)
            {
                gameObject.SetActive(false);
            }
        }

        private void OnTweenUpdated(float newValue)
        {
            UnderlayFitter.RolloutAmount = newValue;
        }

        public bool IsVisible()
        {
            return Visible;
        }
    }
}
