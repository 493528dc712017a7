/*
 * Describes one board lane for the automation server: its id, whether it is playable, which local
 * and opponent cards sit on it, and its terrain type. The constructor reads the lane id first. It
 * then walks the lane's cards and matches each card's world position against the lane's ally and
 * enemy anchor transforms to decide which side it is on. Terrain comes from which named child of
 * the lane object is active. Any exception during the card walk or the terrain read replaces
 * everything except LaneId with fallback values.
 */
using System;
using BravoNor.Game;
using strange.extensions.context.api;
using BravoNor.Core.Utilities;
using UnityEngine;

namespace BravoNor.AutomationServer
{
    public class AutomationLaneInfo
    {
        public int LaneId;
        public bool IsPlayable;
        public bool HasLocalPlayerCard;
        public int LocalPlayerCardId;
        public bool HasOpponentPlayerCard;
        public int OpponentPlayerCardId;
        public string LaneType;

        public AutomationLaneInfo(LaneViewComponent laneView, GameObject gameObject, BaseContext baseContext)
        {
            var _cardTypeUtils = (baseContext != null) ? baseContext.injectionBinder.GetInstance<CardTypeUtils>() : null; // Null check will need to stay as long as we have a case in the Mulligan Tutorial that has a null _baseContext
            this.LaneId = laneView.GetLaneId();
            try
            {
                // A lane id of -1 marks a lane that cannot be played; any other id is playable.
                this.IsPlayable = (this.LaneId != -1);
                HasLocalPlayerCard = false;
                HasOpponentPlayerCard = false;
                // When several cards match the same side, the last one in GetCardsInLane order
                // supplies the id. If none match, the id field stays 0 while its Has flag is
                // false.
                foreach (var card in laneView.GetCardsInLane())
                {
                    if (IsThereACardInPlayerLane(card, laneView, _cardTypeUtils))
                    {
                        HasLocalPlayerCard = true;
                        LocalPlayerCardId = card.GetCardEntityId();
                    }

                    if (IsThereACardInOppenentLane(card, laneView))
                    {
                        HasOpponentPlayerCard = true;
                        OpponentPlayerCardId = card.GetCardEntityId();
                    }
                }

                SetLaneType(gameObject);
            }
            catch (Exception)
            {
                // Any failure resets the lane to an unplayable grass lane with -1 card ids. LaneId
                // keeps the value read before the try, and an exception from GetLaneId itself is
                // not caught here.
                IsPlayable = false;
                HasLocalPlayerCard = false;
                LocalPlayerCardId = -1;
                HasOpponentPlayerCard = false;
                OpponentPlayerCardId = -1;
                LaneType = "Grass";
            }
            
        }

        /// <summary>
        /// A card belongs to the local player when it sits on the back or front ally anchor.
        /// Unity's Vector3 equality allows only a tiny tolerance, so a card still moving there does
        /// not count. Team-up cards are excluded when CardTypeUtils is available and included when
        /// it is null.
        /// </summary>
        private bool IsThereACardInPlayerLane(CardView cardView, LaneViewComponent laneView, CardTypeUtils _cardTypeUtils)
        {
            bool result = false;
            if (cardView.GetGameObject() != null && cardView.GetGameObject().transform != null)
            {
                if (laneView.BackAllyPosition != null && cardView.GetGameObject().transform.position == laneView.BackAllyPosition.position)
                {
                    result = true;
                }
                else if (laneView.FrontAllyPosition != null && cardView.GetGameObject().transform.position == laneView.FrontAllyPosition.position)
                {
                    result = true;
                }
            }

            if (result)
            {
                int cardId = cardView.GetCardEntityId();
                if (_cardTypeUtils != null && _cardTypeUtils.IsTeamup(cardId))
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Applies the same anchor test against the enemy positions, without any team-up exclusion.
        /// </summary>
        private bool IsThereACardInOppenentLane(CardView cardView, LaneViewComponent laneView)
        {
            bool result = false;
            if (cardView.GetGameObject() != null && cardView.GetGameObject().transform != null)
            {
                if (laneView.BackEnemyPosition != null && cardView.GetGameObject().transform.position == laneView.BackEnemyPosition.position)
                {
                    result = true;
                }
                else if (laneView.FrontEnemyPosition != null && cardView.GetGameObject().transform.position == laneView.FrontEnemyPosition.position)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Defaults to "Grass". An active child named water or highground, compared
        /// case-insensitively, sets the type; if both are active, the later child in sibling order
        /// wins.
        /// </summary>
        private void SetLaneType(GameObject gameObject)
        {
            LaneType = "Grass";
            if (gameObject.transform != null)
            {
                for (int i = 0; i < gameObject.transform.childCount; i++)
                {
                    GameObject child = gameObject.transform.GetChild(i).gameObject;
                    if (child.name.ToLower() == "water" && child.activeInHierarchy)
                    {
                        LaneType = "Water";
                    }
                    else if (child.name.ToLower() == "highground" && child.activeInHierarchy)
                    {
                        LaneType = "HighGround";
                    }
                }
            }
        }


    }
}
