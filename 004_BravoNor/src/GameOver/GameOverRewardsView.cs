/*
 * Displays the reward title and text and reports when the reward sequence ends. The end is
 * signalled either when the Continue button is pressed or when the animator exits the
 * GameOverRewardsExit state. GameOverRewardsViewMediator handles the completion signal and reads
 * RewardAmt.
 */
using TMPro;
using UnityEngine;
using BravoNor.Common;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;

namespace BravoNor.GameOver
{
	public class GameOverRewardsView : View 
	{
	    public Animator Animator;
	    public StateMachineBehaviourListener StateMachineBehaviourListener;
        public TextMeshProUGUI RewardsTitleText;
        public TextMeshProUGUI RewardsText;

        /// <summary>
        /// Holds a pending amount that the mediator animates once and then resets to 0.
        /// </summary>
        public int RewardAmt;

        public readonly Signal SequenceCompleteSignal = new Signal();
        /// <summary>
        /// This signal is not created here. It must be assigned before completion whenever
        /// RewardAmt is non-zero, because the mediator dispatches it.
        /// </summary>
        public Signal<int> AnimateIncreaseSignal;

	    static readonly AnimationParameter AnimFinished = "GameOverRewardsExit";

	    protected override void Awake()
	    {
	        base.Awake();
	        // Because of this registration, an animator exit completes the sequence exactly as the
	        // Continue button does.
	        StateMachineBehaviourListener.RegisterExitAction(AnimFinished.Id, HandleAnimFinished);
	    }

	    public void SetRewardsTitle(string text)
	    {
	        RewardsTitleText.text = text;
	    }

	    public void SetRewardsText(string text)
	    {
	        RewardsText.text = text;
	    }

	    void HandleAnimFinished(object sender, StateMachineBehaviourListener.AnimatorEventArgs animatorEventArgs)
	    {
	        ContinueButtonPressed();
	    }

	    public void ContinueButtonPressed()
	    {
	        SequenceCompleteSignal.Dispatch();
	    }
	}
}
