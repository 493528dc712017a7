using BravoNor.Engine;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.Game
{
    /// <summary>
    /// One player's hand of card views. It also exposes the separate superblock hand and factories
    /// for the draw, callout, mulligan-draw and reveal animations.
    /// </summary>
    public interface HandView : ViewObject
    {
        /// <summary>
        /// Identifies which hand this view shows.
        /// </summary>
        int GetHandId();

        /// <summary>
        /// Binds the view to the given deck entity.
        /// </summary>
        void SetData(Entity deckEntity);
        /// <summary>
        /// Queues a card that a later draw animation brings into the hand.
        /// </summary>
        void AddCardToBeDrawn(CardView card);

        /// <summary>
        /// Removes the given card from the hand.
        /// </summary>
        /// <param name="card">The card to remove.</param>
        void RemoveFromHand(CardView card);

        /// <summary>
        /// Removes all cards from hand.
        /// </summary>
        void RemoveAllCards();

        /// <summary>
        /// Repositions all cards currently in the hand associated with this HandView.
        /// </summary>
        void RepositionCards();

        /// <summary>
        /// Sets the card to its predraw position (off the screen) that can be used as a starting point for an animation.
        /// </summary>
        /// <param name="card">The CardView to move to predraw position.</param>
        void SetToPredrawPosition(CardView card);

        /// <summary>
        /// Set the owner of the card. 
        /// </summary>
        void OwnCard(CardView card);

        void CancelRunningCardAnimationForCards(IEnumerable<CardView> cards);

        List<CardView> GetCardsInHand();

        SuperblockHandView GetSuperblockHand();

        void MoveSuperblockIntoHand();

        void RemoveSuperblockCards();

        /// <summary>
        /// Defers the callback until the hand reports idle instead of calling it at once.
        /// </summary>
        void CallWhenIdle(Action callback);

        DrawCardsForHandAnimation CreateDrawCardAnimation(List<CardView> cards, EffectAnimationFactory animationFactory);

        DrawCardCalloutAnimation CreateDrawCardCalloutAnimation(CardView card, EffectAnimationFactory animationFactory);


        /// <summary>
        /// Kept apart from CreateDrawCardAnimation because mulligan draws use their own animation,
        /// although both return DrawCardsForHandAnimation.
        /// </summary>
        DrawCardsForHandAnimation CreateDrawCardForMulliganAnimation(List<CardView> cards, EffectAnimationFactory animationFactory);

        RevealOneTimeEffectAnimation CreateRevealOneTimeEffectAnimation(EffectAnimationFactory animationFactory);

        /// <summary>
        /// Gets the tooltip for this hand.
        /// </summary>
        /// <returns>The tooltip for this hand.</returns>
        CardToolTipViewComponent GetToolTip();

        /// <summary>
        /// Where the card should settle in the hand layout, as opposed to where it is now.
        /// </summary>
        Vector3 GetTargetCardPosition(CardView card);

        /// <summary>
        /// The same layout position, looked up by slot index instead of by card.
        /// </summary>
        Vector3 GetTargetCardPositionAt(int index);

        /// <summary>
        /// Scale for the card in the current layout. The single-row, multi-row and small multi-row
        /// scales come from HandViewPositioningInfoProvider.
        /// </summary>
        Vector3 GetScaleForCard(CardView card);
    }
}
