using System.Collections.Generic;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Services
{
    /// <summary>
    /// Starts the match: each player draws its opening superpowers and hand, players allowed to
    /// mulligan do so, and the game start queues the first turn.
    /// </summary>
    public class LocalStartGameService : LocalService, StartGameService
    {
        [Inject]
        public History History { private get; set; }

        [Inject]
        public HandModifier HandModifier { private get; set; }

        /// <summary>
        /// Never called by the Process override below; it only satisfies the base contract.
        /// </summary>
        protected override ServiceFailure Apply(Play play)
        {
            return ServiceFailure.DidNotFail;
        }

        /// <summary>
        /// The queue is empty before the start, so this service does not wait for a blocking
        /// effect.
        /// </summary>
        public override void Process(Play play)
        {
            // The mulligan phase is queued once if at least one player has Mulligan, however many
            // do.
            bool anyMulligan = false;
            foreach (Entity player in Model.GetAllEntities())
            {
                if (!player.HasComponent<Player>())
                {
                    continue;
                }
                // Superpowers go straight to the hand now; the deck draws are queued as effect
                // groups.
                DrawOpeningCards(player);
                anyMulligan |= player.HasComponent<Mulligan>();
            }
            if (anyMulligan)
            {
                // Groups are added in call order: each player's deck draws, then the mulligan
                // phase, then the game start.
                Effects.AddGroup(Instances.Acquire<MulliganPhaseBlockingEffect>());
            }
            Effects.AddGroup(Instances.Acquire<StartGameEffect>());
            Processor.ProcessEffects(Effects);
            // Runs after processing, when the queued draws have reached the hands.
            MarkOpeningHands();
            DispatchSuccessDelegate();
        }

        private void DrawOpeningCards(Entity player)
        {
            DrawConfig config = player.GetComponent<DrawConfig>();
            Entity hand = PlayerUtils.GetHandEntityFromPlayer(player, Model);
            Entity deck = PlayerUtils.GetDeckEntityFromPlayer(player, Model);
            if (config == null || hand == null)
            {
                return;
            }

            SuperpowerPoolAssociation association = player.GetComponent<SuperpowerPoolAssociation>();
            // With no association or no pool, no superpowers are drawn.
            OrderedCardPool pool = association == null ? null : Model.GetComponentByEntityId<OrderedCardPool>(association.SuperpowerPoolEntityId);
            // Stops when the pool empties, so a short pool gives fewer cards: 3 configured draws
            // with 2 pooled cards draw 2.
            for (int i = 0; pool != null && i < config.InitialDrawsFromSuperpowerPool && pool.CardIds.Count > 0; i++)
            {
                // Always takes from the front of the ordered pool, and each draw is written to the
                // history.
                int cardId = pool.CardIds[0];
                pool.CardIds.RemoveAt(0);
                Entity card = Model.GetEntityById(cardId);
                card.RemoveComponent<SuperpowerPoolElement>();
                HandModifier.AddCard(hand, card);
                DrawCardFromSuperpowerPoolRecord record = History.AddRecord<DrawCardFromSuperpowerPoolRecord>();
                record.CardId = cardId;
                record.PoolId = association.SuperpowerPoolEntityId;
                record.HandId = hand.Id;
                record.PlayerId = player.Id;
            }

            List<Effect> draws = new List<Effect>();
            for (int i = 0; i < config.InitialDrawsFromDeck; i++)
            {
                DrawCardEffect draw = Instances.Acquire<DrawCardEffect>();
                draw.TargetId = player.Id;
                // -1 is passed when the player has no deck entity.
                draw.DeckId = deck == null ? -1 : deck.Id;
                draw.HandId = hand.Id;
                draws.Add(draw);
            }
            // Adds one group per player, or none when InitialDrawsFromDeck is zero or less.
            if (draws.Count > 0)
            {
                Effects.AddGroup(draws);
            }
        }

        /// <summary>
        /// Only cards of the opening hand may be sent back in the mulligan.
        /// </summary>
        private void MarkOpeningHands()
        {
            // Marks only if processing stopped with the mulligan phase at the head of the queue.
            if (!(Effects.Peek() is MulliganPhaseBlockingEffect))
            {
                return;
            }
            foreach (Entity player in Model.GetAllEntities())
            {
                if (!player.HasComponent<Mulligan>())
                {
                    continue;
                }
                foreach (int cardId in GameStateUtils.GetHandCardsForPlayer(player.Id))
                {
                    // Every card in the hand is marked, superpowers included; GetOrAdd keeps a
                    // card from being marked twice.
                    Model.GetEntityById(cardId).GetOrAddComponent<InitialDraw>();
                }
            }
        }
    }
}
