/*
 * Manages the card views in one lane, and is itself a positioned, targetable view object. Cards
 * are added at an order index, removed, found by id, and repositioned with one card excluded. It
 * also maps a point to an order and gives the player damage position, which depends on whether the
 * attacker is local.
 */
using BravoNor.Engine;
using BravoNor.Common;
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.Game
{
    public interface LaneViewController : PositionedTarget, TargetableViewObject, ViewObject
    {

        void SetView(LaneView view);

        int GetLaneId();

        List<CardView> GetCardViews();

        void AddToLane(CardView card, int orderInLane);
        void RemoveFromLane(CardView card);
        bool Contains(CardView card);
        void RepositionCardsExcluding(CardView card, int cardsOrder);
        Vector3 GetLanePositionForCard(int cardId, int orderInLane);
        Vector3 GetPlayerDamagePosition(bool isLocalAttacker);
        int GetOrderForCardAtLocation(Vector2 point);

        int GetPrevCardInLaneId(int currentCardId);

        int GetNextCardInLaneId(int currentCardId);

        void SetActiveCombatOverlay(bool isActive);

        List<CardView> GetCardsInSameGroupAsCard(int cardId);
    }
}
