/*
 * Drives the pack-opening panel by parenting a pack and three reward views under fixed attach
 * points, triggering the pack and reward-holder animators, and turning taps and animation events
 * into signals. Work that needs services is not done here. CreateDisplayedRewards and
 * DestroyDisplayedRewards only dispatch request signals, and the listening mediator fills the
 * reward views and reports back through OnAllRewardsTapped and OnAllRewardsRevealed. The calls
 * expect an order: SetAttachedPack must come before OpenPack, and CreateRewardViews must run
 * before GetRewardView returns any view.
 */
using System;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using BravoNor.UI;
using BravoNor.Common;

namespace BravoNor.PackOpening
{
    public class PackOpeningPanelView : View
    {
        /// <summary>
        /// The values double as indexes into RewardViews and DisplayedRewards, so Top=0, Left=1 and
        /// Right=2 must match the order in which CreateRewardViews builds the list.
        /// </summary>
        public enum RewardLocation
        {
            Top=0,
            Left=1,
            Right=2
        }

        public GameObject PackAttachPoint;
        public Animator PackPositionAnimator;
        public Animator RewardHolderAnimator;

        public PackRewardView RewardViewTemplate;
        public GameObject RewardTopAttachPoint;
        public GameObject RewardLeftAttachPoint;
        public GameObject RewardRightAttachPoint;
        public PackOpeningPackCountView PackCountView;

        /// <summary>
        /// Raised by CreateDisplayedRewards with the caller's completion callback; the mediator
        /// listening to it invokes that callback once content for all three slots has loaded.
        /// </summary>
        public Signal<Action> CreateDisplayedRewardsRequestedSignal = new Signal<Action>();
        public Signal DestroyDisplayedRewardsRequestedSignal = new Signal();
        public Signal PackTappedSignal = new Signal();
        public Signal PackOpenedSignal = new Signal();

        public Signal AllRewardsTappedSignal = new Signal();
        public Signal AllRewardsRevealedSignal = new Signal();
        public Signal RewardsCollectedSignal = new Signal();
        public Signal SpinSignal = new Signal();

        public Signal<bool> SetFocusSignal = new Signal<bool>();

        /// <summary>
        /// Empty until CreateRewardViews runs, so lookups return null and the loops below do
        /// nothing before that.
        /// </summary>
        private List<PackRewardView> RewardViews = new List<PackRewardView>();
        private PackView AttachedPack;

        /// <summary>
        /// The mediator indexes this by RewardLocation, so entry i describes the reward shown at
        /// location i; SetDisplayedRewards stores the caller's list reference rather than a copy.
        /// </summary>
        public List<PackOpeningScreenConfig.PackRewardDisplay> DisplayedRewards = new List<PackOpeningScreenConfig.PackRewardDisplay>();

        /// <summary>
        /// Excluded from Unity serialization, so each instance starts at false instead of taking an
        /// inspector value.
        /// </summary>
        [NonSerialized]
        public bool CanBeRemoved;

        public Signal SpinAnimCompleteSignal = new Signal();

        protected override void Awake()
        {
            base.Awake();
            // Needs a StateMachineBehaviourListener on the pack animator's object; leaving the
            // spin state is what raises SpinAnimCompleteSignal.
            PackPositionAnimator.GetComponent<StateMachineBehaviourListener>().RegisterExitAction(AnimatorStates.PackPositionSpin.Id, HandleSpinComplete);
        }

        /// <summary>
        /// Returns null for a location that has no view yet; for example, before CreateRewardViews
        /// the list is empty and even index 0 fails the Count check.
        /// </summary>
        public PackRewardView GetRewardView(RewardLocation location)
        {
            int index = (int)location;

            if (index >= 0 && index < RewardViews.Count)
            {
                return RewardViews[(int)location];
            }

            return null;
        }

        public void ShowPack()
        {
            PackPositionAnimator.SetTrigger(AnimatorParameters.PackEnterTrigger.Id);
        }

        /// <summary>
        /// SpinSignal goes out when the trigger is set, not when the spin ends; the mediator plays
        /// the pack-open sound from it, and the end of the spin is reported separately through
        /// SpinAnimCompleteSignal.
        /// </summary>
        public void SpinPack()
        {
            PackPositionAnimator.SetTrigger("SpinTrigger");
            SpinSignal.Dispatch();
        }

        private void HandleSpinComplete(object sender, StateMachineBehaviourListener.AnimatorEventArgs e)
        {
           SpinAnimCompleteSignal.Dispatch();
        }

        public void OpenPack()
        {
            // AddOnce makes HidePack run only for the next AnimFinishedSignal of the attached
            // pack; AttachedPack must already have been set by SetAttachedPack.
            AttachedPack.AnimFinishedSignal.AddOnce(HidePack);
            AttachedPack.PlayOpen();
        }

        private void HidePack()
        {
            PackPositionAnimator.SetTrigger(AnimatorParameters.HiddenTrigger.Id);
        }

        public void ShowPackCounter(int count)
        {
            PackCountView.SetVisible(true);
            PackCountView.SetCount(count);
        }

        public void HidePackCounter()
        {
            PackCountView.SetVisible(false);
        }

        public void ShowRewards()
        {
            // Clears a CollectRewards trigger that may still be pending so it cannot fire right
            // after the rewards are shown; the collect methods do the reverse with ShowRewards.
            RewardHolderAnimator.ResetTrigger("CollectRewards");
            RewardHolderAnimator.SetTrigger("ShowRewards");
        }

        /// <summary>
        /// Each unrevealed view goes through OnRewardTapped, which only dispatches while that
        /// view's reveal button is enabled, so this has no effect on views turned off by
        /// SetRewardsInteractive(false).
        /// </summary>
        public void RevealRemainingRewards()
        {
            for (var i = 0; i < RewardViews.Count; i++)
            {
                var rewardView = RewardViews[i];
                if (!rewardView.Revealed)
                {
                    rewardView.OnRewardTapped();
                }
            }
        }

        public void CollectRewards()
        {
            RewardHolderAnimator.ResetTrigger("ShowRewards");
            RewardHolderAnimator.SetTrigger("CollectRewards");

            // Completion is detected when the animator leaves the collect state, and the handler
            // then unregisters itself.
            RewardHolderAnimator.GetComponent<StateMachineBehaviourListener>().RegisterExitAction(AnimatorStates.PackRewardHolderCollectRewards.Id, HandleCollectRewardsAnimFinished);

            for (var i = 0; i < RewardViews.Count; i++)
            {
                var rewardView = RewardViews[i];
                rewardView.PlayCollectOnAttachedObject();
            }
        }

        /// <summary>
        /// Same as CollectRewards but with the CollectLotsOfRewards trigger and state; both methods
        /// register the same handler.
        /// </summary>
        public void CollectLotsOfRewards()
        {
            RewardHolderAnimator.ResetTrigger("ShowRewards");
            RewardHolderAnimator.SetTrigger("CollectLotsOfRewards");

            RewardHolderAnimator.GetComponent<StateMachineBehaviourListener>().RegisterExitAction(AnimatorStates.PackRewardHolderCollectLotsOfRewards.Id, HandleCollectRewardsAnimFinished);

            for (var i = 0; i < RewardViews.Count; i++)
            {
                var rewardView = RewardViews[i];
                rewardView.PlayCollectOnAttachedObject();
            }
        }

        private void HandleCollectRewardsAnimFinished(object sender, StateMachineBehaviourListener.AnimatorEventArgs e)
        {
            // Unregisters from both collect states because the handler cannot tell which collect
            // method registered it.
            RewardHolderAnimator.GetComponent<StateMachineBehaviourListener>().UnRegisterExitAction(AnimatorStates.PackRewardHolderCollectRewards.Id, HandleCollectRewardsAnimFinished);
            RewardHolderAnimator.GetComponent<StateMachineBehaviourListener>().UnRegisterExitAction(AnimatorStates.PackRewardHolderCollectLotsOfRewards.Id, HandleCollectRewardsAnimFinished);

            OnRewardsCollected();
        }

        private void HandleAllRewardsTapped()
        {
            AllRewardsTappedSignal.Dispatch();
        }

        private void HandleAllRewardsRevealed()
        {
            AllRewardsRevealedSignal.Dispatch();
        }

        private void HandleRewardsCollected()
        {
            RewardsCollectedSignal.Dispatch();
        }

        public void OnPackTapped()
        {
            PackTappedSignal.Dispatch();
        }

        public void OnPackOpened()
        {
            PackOpenedSignal.Dispatch();
        }

        public void OnAllRewardsTapped()
        {
            HandleAllRewardsTapped();
        }

        public void OnAllRewardsRevealed()
        {
            HandleAllRewardsRevealed();
        }

        public void OnRewardsCollected()
        {
            HandleRewardsCollected();
        }
        
        public void SetFocusedPanel(bool inFocus)
        {
            SetFocusSignal.Dispatch(inFocus);
        }

        /// <summary>
        /// Detaches OnPackOpened from the previous pack first, so only the current pack's
        /// BreakApartSignal raises PackOpenedSignal. The new pack must be non-null, and it is
        /// reparented with its local transform kept.
        /// </summary>
        public void SetAttachedPack(PackView pack)
        {
            if (AttachedPack != null)
            {
                AttachedPack.BreakApartSignal.RemoveListener(OnPackOpened);
            }
            AttachedPack = pack;
            AttachedPack.transform.SetParent(PackAttachPoint.transform, false);
            AttachedPack.BreakApartSignal.AddListener(OnPackOpened);
        }

        public void SetDisplayedRewards(List<PackOpeningScreenConfig.PackRewardDisplay> rewards)
        {
            DisplayedRewards = rewards;
        }

        public void CreateDisplayedRewards(System.Action onCompletion)
        {
            CreateDisplayedRewardsRequestedSignal.Dispatch(onCompletion);
        }

        public void DestroyDisplayedRewards()
        {
            DestroyDisplayedRewardsRequestedSignal.Dispatch();
        }

        /// <summary>
        /// Instantiates three copies of the template and stores them in Top, Left, Right order to
        /// match RewardLocation values 0, 1 and 2.
        /// </summary>
        public void CreateRewardViews()
        {
            var topReward = CreateAndAttachRewardView(RewardViewTemplate, RewardTopAttachPoint);
            var leftReward = CreateAndAttachRewardView(RewardViewTemplate, RewardLeftAttachPoint);
            var rightReward = CreateAndAttachRewardView(RewardViewTemplate, RewardRightAttachPoint);

            RewardViews = new List<PackRewardView> { topReward, leftReward, rightReward };
        }

        /// <summary>
        /// Sets the gate that PackRewardView.OnRewardTapped checks for every current reward view,
        /// which also decides whether RevealRemainingRewards has any effect.
        /// </summary>
        public void SetRewardsInteractive(bool interactive)
        {
            for (var i = 0; i < RewardViews.Count; i++)
            {
                var rewardView = RewardViews[i];
                rewardView.SetRevealButtonEnabled(interactive);
            }
        }

        /// <summary>
        /// Copies the sorting layer from the attach point, then parents with worldPositionStays
        /// false so the template's local position, rotation and scale apply relative to the attach
        /// point.
        /// </summary>
        private PackRewardView CreateAndAttachRewardView(PackRewardView template, GameObject attachPoint)
        {
            var rewardView = Instantiate(template);
            UIUtilities.SetRendererSortingLayerFromCanvasCameraSetter(rewardView.gameObject, attachPoint);
            rewardView.gameObject.transform.SetParent(attachPoint.transform, false);

            return rewardView;
        }

        /// <summary>
        /// Applies to both panel animators and to the reward views that exist at the time of the
        /// call; each view also passes the rate on to its banner animator and to its attached
        /// panel's animator.
        /// </summary>
        public void SetAnimatorRate(float rate)
        {
            PackPositionAnimator.speed = rate;
            RewardHolderAnimator.speed = rate;
            for (var i = 0; i < RewardViews.Count; i++)
            {
                var rewardView = RewardViews[i];
                rewardView.SetAnimatorRate(rate);
            }
        }
    }
}
