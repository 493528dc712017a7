using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    /// <summary>
    /// Makes cards on the board: a given card or one from a subset in the target lane, a card
    /// transformed into one from a subset, and a fighter turned into a face-down gravestone.
    /// </summary>
    public class CardCreationSystem : EffectSystem
    {
        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public History History { private get; set; }

        [Inject]
        public CardEntityFactory CardFactory { private get; set; }

        [Inject]
        public CardFromSubsetFinder CardFromSubsetFinder { private get; set; }

        [Inject]
        public LaneModifier LaneModifier { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<CreateCardEffect>(ProcessEffect);
            router.RegisterForEffect<CreateCardFromSubsetEffect>(ProcessEffect);
            router.RegisterForEffect<TransformIntoCardFromSubsetEffect>(ProcessEffect);
            router.RegisterForEffect<TurnIntoGravestoneEffect>(ProcessEffect);
        }

        public void ProcessEffect(CreateCardEffect effect)
        {
            CreateInLane(effect, effect.CardGuid, effect.ForceFaceDown);
        }

        /// <summary>
        /// In a water lane only aquatic cards of the subset qualify.
        /// </summary>
        public void ProcessEffect(CreateCardFromSubsetEffect effect)
        {
            if (Model.GetComponentByEntityId<Lane>(effect.TargetId) != null)
            {
                CreateInLane(effect, CardFromSubsetFinder.FindCard(effect.Subset, effect.TargetId), effect.ForceFaceDown);
            }
        }

        /// <summary>
        /// The new card takes the old one's place in its lane, with the same owner; the old card
        /// leaves the game.
        /// </summary>
        public void ProcessEffect(TransformIntoCardFromSubsetEffect effect)
        {
            Entity oldCard = Model.GetEntityById(effect.TargetId);
            LaneElement element = oldCard == null ? null : oldCard.GetComponent<LaneElement>();
            if (element == null || element.LaneIds.Count == 0)
            {
                return;
            }

            int laneId = element.LaneIds[0];
            int playerId = PlayerUtils.GetPlayerId(oldCard);
            Entity newCard = CreateCard(CardFromSubsetFinder.FindCard(effect.Subset, laneId), playerId);
            if (newCard == null)
            {
                return;
            }

            int order = Model.GetComponentByEntityId<Lane>(laneId).GetOrderInLane(oldCard.Id);
            LaneModifier.RemoveCardFromLanes(oldCard);
            Model.RemoveEntity(oldCard);
            order = LaneModifier.AddCardToLane(newCard, laneId, playerId, order);

            TransformIntoCardFromSubsetRecord record = History.AddRecord<TransformIntoCardFromSubsetRecord>();
            record.SetDefaultIdsFromEffect(effect);
            record.LaneId = laneId;
            record.CardId = newCard.Id;
            record.OrderInLane = order;
        }

        /// <summary>
        /// The record keeps the fighter's attack and health from before it went face down.
        /// </summary>
        public void ProcessEffect(TurnIntoGravestoneEffect effect)
        {
            Entity card = Model.GetEntityById(effect.TargetId);
            if (card == null || card.HasComponent<FaceDown>())
            {
                return;
            }

            card.AddComponent<FaceDown>();
            TurnIntoGravestoneRecord record = History.AddRecord<TurnIntoGravestoneRecord>();
            record.SetDefaultIdsFromEffect(effect);
            Attack attack = card.GetComponent<Attack>();
            Health health = card.GetComponent<Health>();
            record.CardState.Attack = attack == null ? 0 : attack.CalculateAttack();
            record.CardState.Health = health == null ? 0 : health.CalculateHealth();
        }

        /// <summary>
        /// The card belongs to the player of the effect's source and goes to the end of that
        /// player's side of the lane; nothing is made when that side has no room.
        /// </summary>
        private void CreateInLane(Effect effect, int cardGuid, bool forceFaceDown)
        {
            int playerId = PlayerUtils.GetPlayerId(Model.GetEntityById(effect.SourceId));
            Entity card = CreateCard(cardGuid, playerId);
            if (card == null)
            {
                return;
            }
            if (!LaneModifier.HasRoom(effect.TargetId, card, playerId))
            {
                Model.RemoveEntity(card);
                return;
            }

            int order = LaneModifier.AddCardToLane(card, effect.TargetId, playerId, int.MaxValue);
            bool isFaceDown = forceFaceDown || card.HasComponent<PlaysFaceDown>();
            if (isFaceDown)
            {
                card.AddComponent<FaceDown>();
            }

            CreateCardInLaneRecord record = History.AddRecord<CreateCardInLaneRecord>();
            record.SetDefaultIdsFromEffect(effect);
            record.CardId = card.Id;
            record.OrderInLane = order;
            record.IsFaceDown = isFaceDown;
        }

        private Entity CreateCard(int cardGuid, int playerId)
        {
            Entity player = Model.GetEntityById(playerId);
            if (player == null)
            {
                return CardFactory.CreateCardEntityWithDefaultOwner(cardGuid);
            }

            Entity card = CardFactory.CreateCardEntity(cardGuid);
            if (card != null)
            {
                card.GetOrAddComponent<Owner>().OwnerId = playerId;
            }
            return card;
        }
    }
}
