/*
 * Decides which entities can be inspected and builds the overlay config: the card guids to page
 * through and the index to open on. GatherInspectionConfigForEntityAndNeighbors first finds where
 * the inspected card is shown. It checks the mulligan screen, then the ally and opponent
 * superblock hands, then the ally and opponent hands, and finally whether the card is in a lane.
 * It fills the config with the inspectable cards from that place. Every lookup goes through the
 * injected models and mappers, so injection must happen before any call.
 */
using System.Collections.Generic;
using BravoNor.CardInspection;
using BravoNor.Core.Systems;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using strange.extensions.context.api;
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
    public partial class CardInspectionUtilities
    {
        [Inject]
        public CardTypeUtils CardTypeUtils { private get; set; }
        [Inject]
        public GameModel GameModel { private get; set; }
        [Inject]
        public EntityModel EntityModel { private get; set; }
        [Inject]
        public NonEntityViewMapper NonEntityViewMapper { private get; set; }
        [Inject]
        public EntityViewMapper EntityViewMapper { private get; set; }
        [Inject]
        public PlayableLocationEntityFinder PlayableLocationEntityFinder { private get; set; }
        [Inject]
        public LocationSorter LocationSorter { private get; set; }

        public CardInspectionUtilities()
        {
        }

        /// <summary>
        /// Non-card entities are never inspectable. A face-down card is inspectable only if it
        /// belongs to the local player. For example, the opponent's face-down card gives false, and
        /// your own face-down card gives true.
        /// </summary>
        public bool CanInspectEntity(int entityId)
        {
            bool isCard = CardTypeUtils.IsType<Card>(entityId);
            if (isCard)
            {
                bool isFaceDown = CardTypeUtils.IsType<FaceDown>(entityId);
                if (isFaceDown)
                {
                    bool isLocalPlayers = GameModel.IsLocalPlayersCard(entityId);
                    return isLocalPlayers;
                }
                return true;
            }
            return false;
        }

        public CardInspectionOverlayConfig GatherInspectionConfigForEntityAndNeighbors(int entityId)
        {
            CardInspectionOverlayConfig config = new CardInspectionOverlayConfig();

            // An uninspectable entity returns the empty config before the entity lookup, so not
            // even its own guid is added.
            if (!CanInspectEntity(entityId))
            {
                return config;
            }
            
            Engine.Entity inspectedEntity = EntityModel.GetEntityById(entityId);
            // The guid is read now so the inspected card can be added at the end even when no
            // location branch matched.
            int inspectedGuid = EntityModel.GetComponentByEntityId<Card>(inspectedEntity.Id).Guid;

            // The order of the checks matters. The first view that contains the card decides which
            // neighbours are listed, and the branches after it are skipped.
            if (IsCardInMulliganView(inspectedEntity))
            {
                FillWithInspectableCardsInMulliganView(config, inspectedEntity);
            }
            else if (IsCardInHand(inspectedEntity, NonEntityViewId.AllySuperblockHand))
            {
                HandView handView = NonEntityViewMapper.GetViewObject<HandView>(NonEntityViewId.AllySuperblockHand);
                FillWithInspectableCardsInHand(config, handView, inspectedEntity);
            }
            else if (IsCardInHand(inspectedEntity, NonEntityViewId.OpponentSuperblockHand))
            {
                HandView handView = NonEntityViewMapper.GetViewObject<HandView>(NonEntityViewId.OpponentSuperblockHand);
                FillWithInspectableCardsInHand(config, handView, inspectedEntity);
            }
            else if (IsCardInHand(inspectedEntity, NonEntityViewId.AllyHand))
            {
                HandView handView = NonEntityViewMapper.GetViewObject<HandView>(NonEntityViewId.AllyHand);
                FillWithInspectableCardsInHand(config, handView, inspectedEntity);
            }
            else if (IsCardInHand(inspectedEntity, NonEntityViewId.OpponentHand))
            {
                HandView handView = NonEntityViewMapper.GetViewObject<HandView>(NonEntityViewId.OpponentHand);
                FillWithInspectableCardsInHand(config, handView, inspectedEntity);
            }
            else if (IsCardInLane(inspectedEntity))
            {
                FillWithInspectableCardsInLanes(config, inspectedEntity);
            }

            // Only the inspected card's guid is checked for duplicates. If no branch listed it,
            // for example a card in no view and not in a lane, it is appended here. In that case
            // this method does not set InitiallyViewedCardIndex.
            if (!config.CardsToBeViewed.Contains(inspectedGuid))
            {
                config.CardsToBeViewed.Add(inspectedGuid);
            }
            
            return config;
        }

        /// <summary>
        /// Each call fetches the hand view again and scans it for a matching entity id. The result
        /// is false when no card view matches.
        /// </summary>
        private bool IsCardInHand(Engine.Entity cardEntity, NonEntityViewId nonEntityViewId)
        {
            HandView handView = NonEntityViewMapper.GetViewObject<HandView>(nonEntityViewId);
            List<CardView> cardsInHand = handView.GetCardsInHand();
            CardView card = cardsInHand.Find(view => view.GetCardEntityId() == cardEntity.Id);
            return card != null;
        }

        /// <summary>
        /// The index stored is the position in CardsToBeViewed, not in the hand, so uninspectable
        /// cards before it do not shift it. For example, with a face-down opponent card at 0
        /// and the inspected card at 1, the index is 0, where the guid sits.
        /// </summary>
        private void FillWithInspectableCardsInHand(CardInspectionOverlayConfig config, HandView handView, Engine.Entity inspectedEntity)
        {
            List<CardView> cardsInHand = handView.GetCardsInHand();
            for (int i = 0; i < cardsInHand.Count; i++)
            {
                CardView cardView = cardsInHand[i];
                int cardEntityId = cardView.GetCardEntityId();
                // A skipped card adds no entry, so later guids move down by one.
                if (CanInspectEntity(cardEntityId))
                {
                    int cardGuid = EntityModel.GetComponentByEntityId<Card>(cardEntityId).Guid;
                    config.CardsToBeViewed.Add(cardGuid);
                    if (cardEntityId == inspectedEntity.Id)
                    {
                        config.InitiallyViewedCardIndex = config.CardsToBeViewed.Count - 1;
                    }
                }
            }
        }

        /// <summary>
        /// Works like IsCardInHand, but against the local mulligan screen's card list.
        /// </summary>
        private bool IsCardInMulliganView(Engine.Entity cardEntity)
        {
            MulliganView mulliganView = NonEntityViewMapper.GetViewObject<MulliganView>(NonEntityViewId.LocalMulliganScreen);
            List<CardView> cardsInView = mulliganView.GetCards();
            CardView card = cardsInView.Find(view => view.GetCardEntityId() == cardEntity.Id);
            return card != null;
        }

        /// <summary>
        /// Unlike the hand version, the index is the position among all mulligan cards.
        /// </summary>
        private void FillWithInspectableCardsInMulliganView(CardInspectionOverlayConfig config, Engine.Entity inspectedEntity)
        {
            MulliganView mulliganView = NonEntityViewMapper.GetViewObject<MulliganView>(NonEntityViewId.LocalMulliganScreen);
            List<CardView> cardsInView = mulliganView.GetCards();
            for (int i = 0; i < cardsInView.Count; i++)
            {
                CardView cardView = cardsInView[i];
                int cardEntityId = cardView.GetCardEntityId();
                if (CanInspectEntity(cardEntityId))
                {
                    int cardGuid = EntityModel.GetComponentByEntityId<Card>(cardEntityId).Guid;
                    config.CardsToBeViewed.Add(cardGuid);
                    if (cardEntityId == inspectedEntity.Id)
                    {
                        config.InitiallyViewedCardIndex = i;
                    }
                }
            }
        }

        /// <summary>
        /// Lane membership comes from the entity's LaneElement component, not from a view lookup.
        /// </summary>
        private bool IsCardInLane(Engine.Entity cardEntity)
        {
            return cardEntity.HasComponent<LaneElement>();
        }
    }
}
