using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    /// <summary>
    /// Moves cards between a player's zones for abilities: draws from the deck or from a subset,
    /// discards from the deck, and returns a card from the board to its owner's deck.
    /// </summary>
    public class CardZoneSystem : EffectSystem
    {
        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public History History { private get; set; }

        [Inject]
        public EffectCollection Effects { private get; set; }

        [Inject]
        public DeckModifier DeckModifier { private get; set; }

        [Inject]
        public LaneModifier LaneModifier { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<DrawCardAbilityEffect>(ProcessEffect);
            router.RegisterForEffect<DrawCardFromSubsetAbilityEffect>(ProcessEffect);
            router.RegisterForEffect<DiscardFromDeckEffect>(ProcessEffect);
            router.RegisterForEffect<ReturnCardToPlayersDeckEffect>(ProcessEffect);
        }

        /// <summary>
        /// DrawAmount draws for the target player, or the target card's owner, right after this
        /// effect.
        /// </summary>
        public void ProcessEffect(DrawCardAbilityEffect effect)
        {
            // The draws go to the player found from the target entity. With no such player,
            // nothing is drawn.
            Entity player = Model.GetEntityById(PlayerUtils.GetPlayerId(Model.GetEntityById(effect.TargetId)));
            if (player == null)
            {
                return;
            }

            Entity deck = PlayerUtils.GetDeckEntityFromPlayer(player, Model);
            Entity hand = PlayerUtils.GetHandEntityFromPlayer(player, Model);
            // Each card is its own DrawCardEffect in the current group, so a DrawAmount of 0 or
            // less queues nothing. A missing deck or hand is passed on as -1 rather than stopping
            // the draw.
            for (int i = 0; i < effect.DrawAmount; i++)
            {
                DrawCardEffect draw = Instances.Acquire<DrawCardEffect>();
                CopyIds(effect, draw, player.Id);
                draw.DeckId = deck == null ? -1 : deck.Id;
                draw.HandId = hand == null ? -1 : hand.Id;
                Effects.AddToCurrentGroup(draw);
            }
        }

        public void ProcessEffect(DrawCardFromSubsetAbilityEffect effect)
        {
            Entity player = Model.GetEntityById(PlayerUtils.GetPlayerId(Model.GetEntityById(effect.TargetId)));
            // Needs only a hand; no deck is looked up. Every draw gets the same Subset object.
            Entity hand = player == null ? null : PlayerUtils.GetHandEntityFromPlayer(player, Model);
            if (hand == null)
            {
                return;
            }

            for (int i = 0; i < effect.DrawAmount; i++)
            {
                DrawCardFromSubsetEffect draw = Instances.Acquire<DrawCardFromSubsetEffect>();
                CopyIds(effect, draw, player.Id);
                draw.Subset = effect.Subset;
                draw.HandId = hand.Id;
                Effects.AddToCurrentGroup(draw);
            }
        }

        /// <summary>
        /// The target card leaves the deck for the discard pile, when there is one.
        /// </summary>
        public void ProcessEffect(DiscardFromDeckEffect effect)
        {
            OrderedCardPool pool = Model.GetComponentByEntityId<OrderedCardPool>(effect.DeckId);
            Entity card = Model.GetEntityById(effect.TargetId);
            // Nothing changes and nothing is recorded unless the card was actually in this deck's
            // pool.
            if (pool == null || card == null || !pool.CardIds.Remove(card.Id))
            {
                return;
            }

            // The card leaves the deck even without a discard pile, and then belongs to neither
            // zone.
            card.RemoveComponent<DeckElement>();
            DiscardPile pile = Model.GetComponentByEntityId<DiscardPile>(effect.DiscardPileId);
            if (pile != null)
            {
                pile.CardIds.Add(card.Id);
                card.GetOrAddComponent<DiscardPileElement>().DiscardPileId = effect.DiscardPileId;
            }

            // The record is added whether or not a discard pile took the card.
            History.AddRecord<DiscardFromDeckRecord>().SetDataFromEffect(effect);
        }

        /// <summary>
        /// The card leaves the board unharmed and goes into its owner's deck at the position.
        /// </summary>
        public void ProcessEffect(ReturnCardToPlayersDeckEffect effect)
        {
            Entity card = Model.GetEntityById(effect.TargetId);
            Entity player = Model.GetEntityById(PlayerUtils.GetPlayerId(card));
            Entity deck = player == null ? null : PlayerUtils.GetDeckEntityFromPlayer(player, Model);
            // Without an owner's deck, the card stays on the board and no record is added.
            if (deck == null)
            {
                return;
            }

            // The card is lifted from the board before it is added to the deck.
            LaneModifier.LiftCardFromBoard(card);
            DeckModifier.AddCardToPosition(card.Id, deck.Id, effect.DeckPosition);

            // The record holds the card and deck, not the deck position.
            CardReturnedToPlayersDeckRecord record = History.AddRecord<CardReturnedToPlayersDeckRecord>();
            record.CardId = card.Id;
            record.DeckId = deck.Id;
        }


        /// <summary>
        /// The new effect targets the player, not the ability's original target; only the source
        /// and the effect entity are carried over.
        /// </summary>
        private static void CopyIds(Effect from, Effect to, int playerId)
        {
            to.TargetId = playerId;
            to.SourceId = from.SourceId;
            to.EffectEntityId = from.EffectEntityId;
        }
    }
}
