/*
 * Declares the mulligan screen contract, a card swap hook and a music sync enum. The view starts
 * with an instantiator, takes cards by index and can replace them. It ends visually, normally, or
 * prematurely; the premature end also takes a card deleter. Its cards, card positions and drop and
 * draw animation properties can be read.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BravoNor.Game
{
    public interface MulliganCardAnimation
    {
        void SetCardSwap(int cardId, int returnedCardId);
    }

    public interface MulliganView : ViewObject
    {
        void StartMulligan(ResourceInstantiator instantiator);
        void VisualEndMulligan();
        void EndMulligan(ObjectLifecycleManager killer);
        void EndMulliganPrematurely(ObjectLifecycleManager killer, CardViewDeleter cardDeleter);
        void AddCard(CardView cardView, int index, ResourceInstantiator instantiator);
        void ReplaceCard(CardView oldCard, CardView newCard);
        bool GetIsActive();
        List<CardView> GetCards();
        List<Vector3> GetCardPositions();
        MulliganDropAnimationProperties GetDropAnimProperties();
        LocalDrawCardForMulliganAnimationProperties GetDrawCardAnimProperties();
    }

    public enum MusicSynchAction
    {
        Ignore,
        Quarter,
        Eight,
        Note,
        HalfNote,
    }
}
