/*
 * Plays the post-match star reward sequence. It shows the rank widget at its previous state and
 * plays an intro, then animates each gained or lost star one at a time, then any streak bonus
 * stars, then a tier-up or rank-up if due, and finally an exit animation. Each step waits for a
 * widget callback, or for an animator state to be entered or exited through
 * StateMachineBehaviourListener, before the next one starts, so the sequence is a chain of
 * callbacks that share the signed star count, the streak count and the two rank flags.
 * SetTemplateText must be called before AnimateRankUpSequence, because the sequence formats its
 * label text straight away from the stored templates.
 */
using System;
using BravoNor.Common;
using BravoNor.PVP;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine;

namespace BravoNor.GameOver
{
    public class StarRewardsScreenView : View
    {
        /// <summary>
        /// Dispatched only once the exit animation has finished, not on a button press; the
        /// mediator listens to it to end the screen.
        /// </summary>
        public Signal DismissButtonSignal = new Signal();
        /// <summary>
        /// Dispatched when the intro state is exited, just before the first star animation is
        /// chosen.
        /// </summary>
        public Signal IntroCompletedSignal = new Signal();
        /// <summary>
        /// Dispatched when the rank-up or tier-up state is exited; HandleRankUp attaches Dismiss to
        /// the matching signal with AddOnce so the exit follows.
        /// </summary>
        public Signal RankUpCompleteSignal = new Signal();
        public Signal TierUpCompleteSignal = new Signal();

        public Animator Animator;

        public StateMachineBehaviourListener StateMachineBehaviourListener;

        public TextMeshProUGUI EarnedStarsText;
        public TextMeshProUGUI StreakBonusText;
        public TextMeshProUGUI LostStarsText;
        public TextMeshProUGUI RankUpText;
        public TextMeshProUGUI TierUpText;

        /// <summary>
        /// Found in Awake among the child objects; every star, rank and tier change is animated
        /// through it.
        /// </summary>
        private PvpRankWidgetView PvpRankedWidget;

        /// <summary>
        /// Format strings with one argument, which is filled with a star count; set by
        /// SetTemplateText.
        /// </summary>
        private string EarnedStarsTemplate;
        private string LostStarsTemplate;
        private string TierUpTextString;

        /// <summary>
        /// Signed count: positive means stars to gain and negative means stars to lose. It moves
        /// one step toward zero as each single-star animation completes.
        /// </summary>
        private int StarsRemainingToGain;
        /// <summary>
        /// Bonus stars still to animate after the normal gains; only the gain path uses it.
        /// </summary>
        private int StreakStarsRemainingToGain;

        /// <summary>
        /// Copied from the calculator; when both are set, tier-up takes precedence in HandleRankUp.
        /// </summary>
        private bool WillRankUp;
        private bool WillTierUp;

        /// <summary>
        /// Animator state ids watched through the listener; StarCompleteState is shared by the
        /// gain, loss and streak steps.
        /// </summary>
        private static readonly AnimationParameter RankUpState = new AnimationParameter { Name = "RankUp" };
        private static readonly AnimationParameter TierUpState = new AnimationParameter { Name = "TierUp" };
        private static readonly AnimationParameter StarCompleteState = new AnimationParameter { Name = "StarAnimComplete" };

        /// <summary>
        /// Animator triggers that start each stage of the sequence.
        /// </summary>
        private static readonly AnimationParameter HideTrigger = new AnimationParameter { Name = "HideTrigger" };
        private static readonly AnimationParameter RankUpTrigger = new AnimationParameter { Name = "RankUpTrigger" };
        private static readonly AnimationParameter TierUpTrigger = new AnimationParameter { Name = "TierUpTrigger" };
        private static readonly AnimationParameter Gain1StarTrigger = new AnimationParameter { Name = "Gain1StarTrigger" };
        private static readonly AnimationParameter Gain2StarTrigger = new AnimationParameter { Name = "Gain2StarTrigger" };
        private static readonly AnimationParameter GainStreakStarTrigger = new AnimationParameter { Name = "GainStreakStarTrigger" };
        private static readonly AnimationParameter LoseStarTrigger = new AnimationParameter { Name = "LoseStarTrigger" };

        protected override void Awake()
        {
            base.Awake();
            PvpRankedWidget = GetComponentInChildren<PvpRankWidgetView>();
        }

        /// <summary>
        /// Starts the exit animation and reports completion only after the exit state is left,
        /// through NotifyDismissComplete. It is reached after losses finish, after gains with no
        /// rank change, after a rank-up or tier-up, or at once when the star count is zero.
        /// </summary>
        public void Dismiss()
        {
            StateMachineBehaviourListener.RegisterExitAction(AnimatorStates.ExitState.Id, NotifyDismissComplete);
            Animator.SetTrigger(AnimatorParameters.ExitTrigger.Id);
        }

        private void NotifyDismissComplete(object sender, StateMachineBehaviourListener.AnimatorEventArgs e)
        {
            // Unregisters itself first so that a later pass through the exit state does not
            // dispatch again.
            StateMachineBehaviourListener.UnRegisterExitAction(AnimatorStates.ExitState.Id, NotifyDismissComplete);
            DismissButtonSignal.Dispatch();
        }

        /// <summary>
        /// Moves the widget to the new rank and shows the rank-up label, which SetStarGainText and
        /// SetStarLossText hide.
        /// </summary>
        public void SwapTextForRankUp()
        {
            PvpRankedWidget.RankUp();
            RankUpText.gameObject.SetActive(true);
        }

        /// <summary>
        /// Tier counterpart of SwapTextForRankUp; it also fills the label with the string stored by
        /// SetTemplateText.
        /// </summary>
        public void SwapSpritesForTierUp()
        {
            PvpRankedWidget.TierUp();
            TierUpText.gameObject.SetActive(true);
            TierUpText.text = TierUpTextString;
        }

        public void Hide()
        {
            Animator.SetTrigger(HideTrigger.Id);
        }

        public void SetupPvpRankWidget(PvpRankProfileData data)
        {
            PvpRankedWidget.SetData(data);
        }

        public void SetTemplateText(string earnedStarsTemplate, string lostStarsTemplate, string tierUpTextString)
        {
            EarnedStarsTemplate = earnedStarsTemplate;
            LostStarsTemplate = lostStarsTemplate;
            TierUpTextString = tierUpTextString;
        }

        /// <summary>
        /// Entry point. It loads the previous rank into the widget so that changes animate from
        /// there, copies the calculator's counts and flags, sets the label and plays the intro. The
        /// chain continues in IntroCompleted when the intro state is exited.
        /// </summary>
        public void AnimateRankUpSequence(IStarRewardsCalculator starRewardsCalculator)
        {
            SetupPvpRankWidget(starRewardsCalculator.PreviousData);
            StarsRemainingToGain = starRewardsCalculator.StarsToGain;
            StreakStarsRemainingToGain = starRewardsCalculator.StreakStarsToGain;
            WillRankUp = starRewardsCalculator.WillRankUp;
            WillTierUp = starRewardsCalculator.WillTierUp;

            UpdateTextGainLossText();

            StateMachineBehaviourListener.RegisterExitAction(AnimatorStates.IntroState.Id, IntroCompleted);
            Animator.SetTrigger(AnimatorParameters.EnterTrigger.Id);
        }

        /// <summary>
        /// Shows the gain or the loss label for the signed count; for example, -2 shows the lost
        /// template filled with 2. A count of zero changes no label.
        /// </summary>
        private void UpdateTextGainLossText()
        {
            if (StarsRemainingToGain > 0)
            {
                SetStarGainText(StarsRemainingToGain);
            }
            else if(StarsRemainingToGain < 0)
            {
                SetStarLossText(Math.Abs(StarsRemainingToGain));
            }
        }

        private void IntroCompleted(object sender, StateMachineBehaviourListener.AnimatorEventArgs animatorEventArgs)
        {
            StateMachineBehaviourListener.UnRegisterExitAction(AnimatorStates.IntroState.Id, IntroCompleted);
            IntroCompletedSignal.Dispatch();
            AnimateStarRewardGain();
        }

        /// <summary>
        /// Chooses the opening animation from the signed count. A count of 1 plays the one-star
        /// trigger, any count of 2 or more plays the two-star trigger, any negative count plays the
        /// lose trigger, and zero goes straight to Dismiss. The enter action is registered before
        /// the trigger is set.
        /// </summary>
        private void AnimateStarRewardGain()
        {
            if (StarsRemainingToGain > 0)
            {
                StateMachineBehaviourListener.RegisterEnterAction(StarCompleteState.Id, HandleStarGainAnimationComplete);

                if (StarsRemainingToGain == 1)
                {
                    Animator.SetTrigger(Gain1StarTrigger.Id);
                }
                else
                {
                    Animator.SetTrigger(Gain2StarTrigger.Id);
                }   
            }
            else if (StarsRemainingToGain < 0)
            {
                StateMachineBehaviourListener.RegisterEnterAction(StarCompleteState.Id, HandleStarLossAnimationComplete);
                Animator.SetTrigger(LoseStarTrigger.Id);
            }
            else
            {
                Dismiss();
            }
        }

        /// <summary>
        /// Runs when the star-complete state is entered. It unregisters first because the loss and
        /// streak handlers reuse the same state id, then hands off to the widget for the first
        /// single-star gain.
        /// </summary>
        private void HandleStarGainAnimationComplete(object sender, StateMachineBehaviourListener.AnimatorEventArgs e)
        {
            StateMachineBehaviourListener.UnRegisterEnterAction(StarCompleteState.Id, HandleStarGainAnimationComplete);
            PvpRankedWidget.AnimateSingleStarGain(SingleStarGainComplete);
        }

        private void HandleStarLossAnimationComplete(object sender, StateMachineBehaviourListener.AnimatorEventArgs e)
        {
            StateMachineBehaviourListener.UnRegisterEnterAction(StarCompleteState.Id, HandleStarLossAnimationComplete);
            PvpRankedWidget.AnimateSingleStarLoss(SingleStarLossComplete);
        }

        /// <summary>
        /// Widget callback after each single star. Trace with 3 stars and 1 streak star: the count
        /// goes 2, 1, 0 through repeated widget calls; then the streak label is set for 1 and the
        /// streak trigger plays. With no streak stars, control goes straight to HandleRankUp.
        /// </summary>
        private void SingleStarGainComplete()
        {
            StarsRemainingToGain--;

            if (StarsRemainingToGain > 0)
            {
                PvpRankedWidget.AnimateSingleStarGain(SingleStarGainComplete);
            }
            else if (StreakStarsRemainingToGain > 0)
            {
                // Reuses EarnedStarsText for the streak count, so the earned label now shows the
                // streak number.
                SetStreakText(StreakStarsRemainingToGain);
                StateMachineBehaviourListener.RegisterEnterAction(StarCompleteState.Id, HandleStreakStarAnimationComplete);
                Animator.SetTrigger(GainStreakStarTrigger.Id);
            }
            else
            {
                HandleRankUp();
            }
        }

        private void HandleStreakStarAnimationComplete(object sender, StateMachineBehaviourListener.AnimatorEventArgs e)
        {
            StateMachineBehaviourListener.UnRegisterEnterAction(StarCompleteState.Id, HandleStreakStarAnimationComplete);
            PvpRankedWidget.AnimateSingleStreakStarGain(SingleStreakStarGainComplete);
        }

        /// <summary>
        /// Counts streak stars down the same way; rank changes are checked only after every normal
        /// and streak star has played.
        /// </summary>
        private void SingleStreakStarGainComplete()
        {
            StreakStarsRemainingToGain--;

            if (StreakStarsRemainingToGain > 0)
            {
                PvpRankedWidget.AnimateSingleStreakStarGain(SingleStreakStarGainComplete);
            }
            else
            {
                HandleRankUp();
            }
        }

        /// <summary>
        /// The loss path counts up toward zero, for example -2 to -1 to 0, and then dismisses
        /// without any rank check.
        /// </summary>
        private void SingleStarLossComplete()
        {
            StarsRemainingToGain++;

            if (StarsRemainingToGain < 0)
            {
                PvpRankedWidget.AnimateSingleStarLoss(SingleStarLossComplete);
            }
            else
            {
                Dismiss();
            }
        }

        /// <summary>
        /// Tier-up is checked first, so when both flags are set only the tier-up plays. Dismiss is
        /// attached with AddOnce before the animation starts, so it runs once when the matching
        /// complete signal fires.
        /// </summary>
        private void HandleRankUp()
        {
            if (WillTierUp)
            {
                TierUpCompleteSignal.AddOnce(Dismiss);
                TierUp();
            }
            else if (WillRankUp)
            {
                RankUpCompleteSignal.AddOnce(Dismiss);
                RankUp();
            }
            else
            {
                Dismiss();
            }
        }

        /// <summary>
        /// Shows only the earned label and hides the rank, tier, streak and loss labels.
        /// </summary>
        private void SetStarGainText(int starsToGain)
        {
            RankUpText.gameObject.SetActive(false);
            TierUpText.gameObject.SetActive(false);
            EarnedStarsText.gameObject.SetActive(true);
            EarnedStarsText.text = string.Format(EarnedStarsTemplate, starsToGain);
            StreakBonusText.gameObject.SetActive(false);
            LostStarsText.gameObject.SetActive(false);
        }

        private void SetStarLossText(int starsToLose)
        {
            RankUpText.gameObject.SetActive(false);
            TierUpText.gameObject.SetActive(false);
            EarnedStarsText.gameObject.SetActive(false);
            StreakBonusText.gameObject.SetActive(false);
            LostStarsText.gameObject.SetActive(true);
            LostStarsText.text = string.Format(LostStarsTemplate, starsToLose);
        }

        /// <summary>
        /// Turns on the streak label next to the earned label and leaves the other labels as
        /// SetStarGainText set them.
        /// </summary>
        private void SetStreakText(int starsToGain)
        {
            StreakBonusText.gameObject.SetActive(true);
            EarnedStarsText.text = string.Format(EarnedStarsTemplate, starsToGain);
        }

        /// <summary>
        /// Plays the rank-up animation; completion is detected when the RankUp state is exited,
        /// which then dispatches RankUpCompleteSignal.
        /// </summary>
        private void RankUp()
        {
            StateMachineBehaviourListener.RegisterExitAction(RankUpState.Id, HandleRankUpComplete);
            Animator.SetTrigger(RankUpTrigger.Id);
        }

        private void HandleRankUpComplete(object sender, StateMachineBehaviourListener.AnimatorEventArgs e)
        {
            StateMachineBehaviourListener.UnRegisterExitAction(RankUpState.Id, HandleRankUpComplete);
            RankUpCompleteSignal.Dispatch();
        }

        /// <summary>
        /// Tier counterpart of RankUp, keyed on the TierUp state and TierUpCompleteSignal.
        /// </summary>
        private void TierUp()
        {
            StateMachineBehaviourListener.RegisterExitAction(TierUpState.Id, HandleTierUpComplete);
            Animator.SetTrigger(TierUpTrigger.Id);
        }

        private void HandleTierUpComplete(object sender, StateMachineBehaviourListener.AnimatorEventArgs e)
        {
            StateMachineBehaviourListener.UnRegisterExitAction(TierUpState.Id, HandleTierUpComplete);
            TierUpCompleteSignal.Dispatch();
        }
    }
}
