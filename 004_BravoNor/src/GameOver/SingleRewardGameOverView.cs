/*
 * View for the single-card reward screen that exposes its canvas, attach point, title and animator
 * to its mediator. It turns continue-button taps and animation-finished callbacks into signals the
 * mediator listens to.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TMPro;

namespace BravoNor.GameOver
{
	public class SingleRewardGameOverView : View
	{	
		public Canvas MainCanvas;
		public GameObject RewardAttachPoint;
		public TextMeshProUGUI Title;
		public Animator Animator;
		/// <summary>
		/// Holds 1 until SingleCardRewardLoadableScreen copies in the rewarded card id.
		/// </summary>
		public int RewardCardId = 1;

		public Signal ContinueButtonTappedSignal = new Signal();
		public Signal ContinueAnimationDidFinishSignal = new Signal();

		public void PlayAnimation(string animationTriggerName)
		{
			Animator.SetTrigger(animationTriggerName);
		}

		public void HandleContinueButtonTapped()
		{
			ContinueButtonTappedSignal.Dispatch ();
		}

		public void HandleAnimationFinished()
		{
			ContinueAnimationDidFinishSignal.Dispatch ();
		}
	}
}
