/*
 * View for choosing between two card rewards: it holds the left and right option views, the main
 * canvas and the offered card ids, and fires animator triggers by name.
 */
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.GameOver
{
    public class CardRewardChoiceView : View
    {
        public Canvas MainCanvas;
        public CardRewardOptionView RewardLeft;
        public CardRewardOptionView RewardRight;

        public List<int> RewardOptionsCardIds;

        private Animator Animator;
        
        /// <summary>
        /// Awake caches the Animator from the same game object, and PlayAnimation depends on it
        /// having run.
        /// </summary>
        protected override void Awake()
        {
			Animator = GetComponent<Animator>();
		}

        public void PlayAnimation(string animationTriggerName)
        {
            Animator.SetTrigger(animationTriggerName);
        }

        public void SetRewardOptionsIds(List<int> cardIds)
        {
            RewardOptionsCardIds = cardIds;
        }
    }
}
