/*
 * Staggers a grow-in animation across every visible card of a set of card groups. PrepareRollout
 * must run first: it snap-hides each visible card and stores their count. StartRollout then runs a
 * linear tween whose value is elapsed seconds, and each update grows in the cards whose running
 * index has been reached, one per stagger interval. Completion or CancelRollout grows in any
 * remaining cards, cancels the tween and calls the finish callback.
 */
using System;
using System.Collections.Generic;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.UI
{
	public class CardCollectionRolloutAnimationController : MonoBehaviour
	{
		private float IntroRolloutStaggerTime;
		private List<CardGroupView> CardGroups;
		private Action OnRolloutFinished;
		
		private int LastCardIndexRolledOut;
		private int TotalCardCount;
		private float TotalTweenTime;
		private LTDescr RollOutTween;

		public void CancelRollout()
		{
			// Guarded by the tween, so the finish callback is not called again after the rollout
			// has ended.
			if (RollOutTween != null)
			{
				FireRolloutAnimsUpTo(TotalTweenTime);
				HandleTweenEnded();
			}
		}

		public void PrepareRollout(List<CardGroupView> cardGroups)
		{
			CardGroups = cardGroups;
			TotalCardCount = HideAndCountAllVisibleCards();
		}


		public void StartRollout(float introRolloutStaggerTime, Action onRolloutFinished)
		{
			IntroRolloutStaggerTime = introRolloutStaggerTime;
			OnRolloutFinished = onRolloutFinished;
			LastCardIndexRolledOut = -1;

			// The tween value runs from 0 to TotalTweenTime over that many seconds, so it equals
			// elapsed time: 12 cards at 0.1 s give 1.2 s.
			TotalTweenTime = TotalCardCount * introRolloutStaggerTime;
			RollOutTween = TweenFactory.GetInstance().Value(gameObject, UpdateRollOut, 0, TotalTweenTime, TotalTweenTime);
			RollOutTween.tweenType = LeanTweenType.linear;
			RollOutTween.setOnComplete(OnTweenComplete);
		}

		private int HideAndCountAllVisibleCards()
		{
			var count = 0;
			foreach (var group in CardGroups)
			{
				var cardCount = group.GetCardCount();
				for (int j = 0; j < cardCount; j++)
				{
					var id = group.GetCardViewIdByIndex(j);
					if (group.IsCardViewIdVisible(id))
					{
						group.GetCardFrameView(id).AnimSnapHide();
						group.GetCardFrameView(id).ForceAnimatorUpdate();
						count++;
					}
				}
			}
			return count;
		}

		private void UpdateRollOut(float time)
		{
			FireRolloutAnimsUpTo(time);
		}

		private void OnTweenComplete()
		{
			FireRolloutAnimsUpTo(TotalTweenTime);
			HandleTweenEnded();
		}

		private void FireRolloutAnimsUpTo(float time)
		{
			// Time 0.35 with stagger 0.1 gives index 3, so cards 0..3 have grown in; a stagger of
			// 0 or less reaches the last index at once.
			var doneUpToIndex = IntroRolloutStaggerTime > 0 ? (int)(time / IntroRolloutStaggerTime) : TotalCardCount - 1;
			if (doneUpToIndex > LastCardIndexRolledOut)
			{
				// Counts only cards visible at this call, walking groups and cards in the same
				// order PrepareRollout hid them.
				var cardsSeen = 0;
				foreach (var group in CardGroups)
				{
					var cardCount = group.GetCardCount();
					for (int j = 0; j < cardCount; j++)
					{
						var id = group.GetCardViewIdByIndex(j);
						var isCardVisible = group.IsCardViewIdVisible(id);
						if (isCardVisible)
						{
							if (cardsSeen > LastCardIndexRolledOut && cardsSeen <= doneUpToIndex)
							{
								group.GetCardFrameView(id).AnimGrowIn();
							}
							cardsSeen++;
						}
					}
				}
			}
			LastCardIndexRolledOut = doneUpToIndex;
		}

		private void HandleTweenEnded()
		{
			RollOutTween.cancel();
			RollOutTween = null;
			OnRolloutFinished();
		}
	}
}
