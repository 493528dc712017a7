/*
 * Hint text for the done button. Every frame it resizes the background to fit the text plus
 * padding, and Show fires the animator's enter trigger. The animator is fetched in Start, so Show
 * needs Start to have run.
 */
using BravoNor.Utilities;
using strange.extensions.mediation.impl;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.Game
{
	[RequireComponent(typeof(Animator))]
    public class DoneButtonTextHintView : View
    {
        private Animator FtuiAnimator;

        public Image Background;
        public TextMeshProUGUI TextField;
        /// <summary>
        /// Padding handed to BackgroundAdjuster around the text.
        /// </summary>
        public float TextPadding = 0.5f;

        protected override void Start()
        {
            base.Start();

            FtuiAnimator = GetComponent<Animator>();
        }

        public void Update()
        {
            BackgroundAdjuster.AdjustBackgroundRectTransform(Background, TextField, TextPadding);
        }

        public void Show()
        {
            FtuiAnimator.SetTrigger(DoneButtonFtuiTextAnimationParameter.EnterTrigger.Id);
        }
    }

    /// <summary>
    /// Animator parameter names for the hint view; EnterTrigger starts its entrance.
    /// </summary>
    public static class DoneButtonFtuiTextAnimationParameter
    {
        public static AnimationParameter EnterTrigger = new AnimationParameter { Name = "EnterTrigger" };
    }
}
