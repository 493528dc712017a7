/*
 * Effect animation that heals a card frame and completes as soon as it starts.
 */
using BravoNor.Engine.Components;

namespace BravoNor.Game
{
    public class CardHealAnimation : EffectAnimation 
    {
        public CardFrameView Frame;
        public int HealAmount;

        private bool IsComplete;

        public override bool IsCompleted()
        {
            return IsComplete;
        }

        public override bool CanYield()
        {
            return IsComplete;
        }

        /// <summary>
        /// The heal, the completion flag and the completion signal all happen in this one call, so
        /// CompleteSignal listeners already see IsCompleted as true.
        /// </summary>
        protected override void OnStarted()
        {
            Frame.HealDamage(HealAmount);
            IsComplete = true;
            CompleteSignal.Dispatch(this);
        }
    }
}
