/*
 * Applies a damage hit to a card's frame and avatar, then completes at once.
 */
using UnityEngine;
using BravoNor.Common;
using strange.extensions.mediation.impl;

namespace BravoNor.Game
{
    public class CardDamageAnimation : EffectAnimation
    {
        public CardFrameView Frame;
        public CardAvatarView Avatar;
        public int DamageAmount;
        public bool SkipAvatarAnimation = false;

        bool IsComplete = false;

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
            // Zero or negative damage plays nothing but still completes; the avatar animation is
            // skipped when SkipAvatarAnimation is set.
            if( DamageAmount > 0 ) {
                Frame.TakeDamage( DamageAmount );

                if( !SkipAvatarAnimation ) {
                    Avatar.TakeDamage();
                }
            }

            // Completion is flagged before the dispatch, so listeners see IsCompleted and CanYield
            // return true.
            IsComplete = true;
            CompleteSignal.Dispatch( this );
        }
    }
}
