/*
 * An effect animation that puts a card view back to the state in CardState and destroys its visual
 * effects. It finishes in the same call that starts it. CardId and CardState must be set before it
 * starts; CardResetRecordProcessor sets them from a record.
 */
using BravoNor.Engine;
using strange.extensions.context.api;

namespace BravoNor.Game
{
    public class CardResetEffectAnimation : EffectAnimation
    {
        public int CardId;
        public EntityState CardState;
        private bool IsComplete = false;

        [Inject]
        public EntityViewMapper EntityViewMapper { private get; set; }

        public CardResetEffectAnimation()
        {
        }

        public override bool IsCompleted()
        {
            return IsComplete;
        }

        /// <summary>
        /// It yields only once it has completed. Because OnStarted finishes at once, this is true
        /// right after start.
        /// </summary>
        public override bool CanYield()
        {
            return IsCompleted();
        }

        protected override void OnStarted()
        {
            CardView cardView = EntityViewMapper.GetViewObject(CardId) as CardView;
            // If no card view is found, nothing is reset, but the animation still completes, so
            // the queue does not stall.
            if (cardView != null)
            {
                ResetCardFrame(cardView);
                RemoveVisualEffects(cardView);
            }

            // The flag is set before the dispatch, so listeners that check IsCompleted see true.
            IsComplete = true;
            CompleteSignal.Dispatch(this);
        }

        private void ResetCardFrame(CardView cardView)
        {
            // The dimmer is cleared before ResetState. It is then recalculated and reapplied, and
            // only after that does the frame take data from CardState.
            Dimmer dimmer = cardView.GetDimmer();
            dimmer.ClearDimmer();
            cardView.ResetState();
            dimmer.RecalculateColorValues();
            dimmer.ReapplyDimmer();
            cardView.GetFrame().SetDataFromState(CardState);
        }

        private void RemoveVisualEffects(CardView cardView)
        {
            CardVisualEffectManager visualEffectManager = cardView.GetVisualEffectManager();
            visualEffectManager.DestroyAll();
        }
    }
}
