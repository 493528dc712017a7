/*
 * Looks up a card by ID and fires AbilityTwoTrigger on its avatar. It completes in the same call,
 * without waiting for the animator.
 */
using UnityEngine;

namespace BravoNor.Game
{
    public class CallTriggerAnimation : EffectAnimation
    {
        [Inject]
        public EntityViewMapper ViewMap { private get; set;}
        
        public int CardId;        

        private bool IsComplete;
        public override bool IsCompleted()
        {
            return IsComplete;
        }

        public override bool CanYield()
        {
            return IsComplete;
        }

        protected override void OnStarted()
        {
            // Neither the view nor its avatar is checked for null, so the card must be mapped and
            // have an avatar.
            CardView card = this.ViewMap.GetViewObject<CardView>(this.CardId);
            
            card.GetAvatar().SetTrigger(AnimatorParameters.AbilityTwoTrigger);

            IsComplete = true;
            this.CompleteSignal.Dispatch(this);
        }
    }
}
