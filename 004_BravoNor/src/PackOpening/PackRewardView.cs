/*
 * Runs one reward slot: it holds the attached inspection panel, plays the rarity-specific reveal
 * on its own animator, and stores a banner choice that is shown only on request. The mediator
 * reads and writes Revealed and CanInspect to decide what a tap does, while RevealButtonEnabled
 * decides whether a tap is passed on at all. A reveal completes when the animator enters the idle
 * state registered in Awake, which runs the callback saved by PlayReveal.
 */
using System;
using UnityEngine;
using strange.extensions.mediation.impl;
using BravoNor.Common;
using RarityValue = BravoNor.Engine.Components.RarityValue;
using TMPro;
using BravoNor.UI;
using strange.extensions.signal.impl;
using BravoNor.Game;
using BravoNor.CardInspection;

namespace BravoNor.PackOpening
{
    /// <summary>
    /// The Animator and the StateMachineBehaviourListener are fetched with GetComponent throughout,
    /// so both must live on this object.
    /// </summary>
    [RequireComponent(typeof(Animator))]
    [RequireComponent(typeof(StateMachineBehaviourListener))]

    public class PackRewardView : View
    {
        public GameObject RewardAttachPoint;
        public Animator RewardBannerAnimator;
        public TextMeshProUGUI NewBannerLabel;
        public TextMeshProUGUI RareBannerLabel;
        public TextMeshProUGUI DupeBannerLabel;

        public Signal RewardTappedSignal = new Signal();

        /// <summary>
        /// Set by StartReveal before the animation plays, and cleared by PrepareForReveal.
        /// </summary>
        [HideInInspector]
        public bool Revealed;
        /// <summary>
        /// Set when the reveal callback runs, and cleared by PrepareForReveal and
        /// PlayCollectOnAttachedObject.
        /// </summary>
        [HideInInspector] 
        public bool CanInspect;

        /// <summary>
        /// Trigger name chosen by one of the SetBannerType methods and fired by
        /// DisplayRequestedBannerType.
        /// </summary>
        private string BannerAnimatorString;

        private RewardInspectionView AttachedRewardViewObject;
        private Action OnRevealCompletion;
        private bool RevealButtonEnabled;
        private Dimmer RewardDimmer;

        protected override void Awake()
        {
            // The listener is given the animator before the idle-state enter action is registered.
            GetComponent<StateMachineBehaviourListener>().SetAnimator(GetComponent<Animator>());

            GetComponent<StateMachineBehaviourListener>().RegisterEnterAction(AnimatorStates.PackRewardIdleState.Id, HandleRevealAnimationComplete);

            base.Awake();
        }

        public void SetAttachedRewardViewObject(RewardInspectionView rewardViewGameObject)
        {
            UIUtilities.SetLayerRecursively(rewardViewGameObject.GetGameObject(), gameObject.layer);
            UIUtilities.SetRendererSortingLayerFromCanvasCameraSetter(rewardViewGameObject.GetGameObject(), RewardAttachPoint);
            AttachedRewardViewObject = rewardViewGameObject;
            AttachedRewardViewObject.GetGameObject().transform.SetParent(RewardAttachPoint.transform, false);
        }

        public void SetControlledDimmer(Dimmer dimmer)
        {
            RewardDimmer = dimmer;
        }

        public void DestroyAttachedRewardViewObject()
        {
            if (AttachedRewardViewObject != null)
            {
                // The panel is unparented first because Destroy only takes effect at the end of
                // the frame, so this removes it from the hierarchy at once. Because the field is
                // nulled, a second call does nothing.
                AttachedRewardViewObject.GetGameObject().transform.SetParent(null);
                Destroy(AttachedRewardViewObject.GetGameObject());
                AttachedRewardViewObject = null;
            }
        }

        public void PrepareForReveal()
        {
            Revealed = false;
            CanInspect = false;
        }

        public void SetRarity(RarityValue rarity)
        {
            // The animator's RarityValue integer is the enum value plus one; for example, an enum
            // value of 2 is written as 3.
            GetComponent<Animator>().SetInteger("RarityValue", (int)rarity + 1);
        }

        public void PlayReveal(RarityValue rarity, Action onCompletion)
        {
            // The stored callback runs from HandleRevealAnimationComplete. If there is a
            // controlled dimmer, its target moves to 1 with DimTime 0.5.
            OnRevealCompletion = onCompletion;
            GetComponent<Animator>().SetTrigger(GetRevealTriggerForRarityValue(rarity));

            if (RewardDimmer != null)
            {
                RewardDimmer.SetTarget(1f);
                RewardDimmer.DimTime = 0.5f;
            }
        }

        /// <summary>
        /// Maps the four listed values to their reveal triggers; any other value gets the same
        /// trigger as R1.
        /// </summary>
        private string GetRevealTriggerForRarityValue(RarityValue rarity)
        {
            switch (rarity)
            {
                case RarityValue.R1:
                    return "RevealCommonTrigger";
                case RarityValue.R2:
                    return "RevealRareTrigger";
                case RarityValue.R3:
                    return "RevealSuperRareTrigger";
                case RarityValue.R4:
                    return "RevealLegendaryTrigger";
                default:
                    return "RevealCommonTrigger";
            }
        }

        /// <summary>
        /// Runs on every entry into the idle state and invokes the last callback PlayReveal stored,
        /// if there is one.
        /// </summary>
        private void HandleRevealAnimationComplete(object sender, StateMachineBehaviourListener.AnimatorEventArgs e)
        {
            if (OnRevealCompletion != null)
            {
                OnRevealCompletion();
            }
        }

        /// <summary>
        /// Entry point both for taps from the attached panel and for RevealRemainingRewards.
        /// Nothing is dispatched while the reveal button is disabled, which is its starting state.
        /// </summary>
        public void OnRewardTapped()
        {
            if (RevealButtonEnabled)
            {
                RewardTappedSignal.Dispatch();
            }
        }

        public void SetRevealButtonEnabled(bool isEnabled)
        {
            RevealButtonEnabled = isEnabled;
        }

        public void SetAnimatorRate(float rate)
        {
            GetComponent<Animator>().speed = rate;
            RewardBannerAnimator.speed = rate;
            // The attached panel's Animator is optional and is only updated when present.
            if (AttachedRewardViewObject != null)
            {
                var cardInspectionAnimator = AttachedRewardViewObject.GetGameObject().GetComponent<Animator>();
                if (cardInspectionAnimator != null)
                {
                    cardInspectionAnimator.speed = rate;
                }
            }
        }

        /// <summary>
        /// The SetBannerType methods only store the trigger and the label text; the banner animator
        /// is not touched until DisplayRequestedBannerType.
        /// </summary>
        public void SetBannerTypeNone()
        {
            BannerAnimatorString = "HideBanner";
        }

        public void SetBannerTypeNew(string label)
        {
            BannerAnimatorString = "ShowNewBanner";
            NewBannerLabel.text = label;
        }

        public void SetBannerTypeDupe(string label)
        {
            BannerAnimatorString = "ShowDupeBanner";
            DupeBannerLabel.text = label;
        }

        public void SetBannerTypeRare(string label)
        {
            BannerAnimatorString = "ShowRareBanner";
            RareBannerLabel.text = label;
        }

        public void HideBanner()
        {
            RewardBannerAnimator.SetTrigger("HideBanner");
        }

        public void DisplayRequestedBannerType()
        {
            RewardBannerAnimator.SetTrigger(BannerAnimatorString);
        }

        public void SetFocusOnAttachedObject(bool focused)
        {
            if (AttachedRewardViewObject != null)
            {
                AttachedRewardViewObject.SetFocusedPanel(focused);
            }
        }

        /// <summary>
        /// Expects an attached panel to have been set.
        /// </summary>
        public void PlayRevealOnAttachedObject()
        {
            AttachedRewardViewObject.PlayFrameRevealAnimation();
        }

        public void PlayCollectOnAttachedObject()
        {
            // Clearing CanInspect means later taps on this slot no longer open the inspection
            // overlay; an attached panel must be set.
            CanInspect = false;
            AttachedRewardViewObject.PlayFrameHideAnimation();
        }
    }
}
