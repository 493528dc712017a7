/*
 * Ends the game for a player who draws from a deck with too few cards. Each DrawCardEffect is
 * checked against its deck's Deck and OrderedCardPool components. When the pool is not above the
 * deck's minimum size, a DeathByDeckEffect is queued in the current group. The draw effect itself
 * is not cancelled here.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Systems
{
    public class DieOnDrawSystem : EffectSystem
    {
        [Inject]
        public EntityModel Entities { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public EffectCollection Effects { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<DrawCardEffect>(ProcessEffect);
        }

        public void ProcessEffect(DrawCardEffect effect)
        {
            var deckEntity = Entities.GetEntityById(effect.DeckId);
            var deck = deckEntity.GetComponent<Deck>();
            var deckPool = deckEntity.GetComponent<OrderedCardPool>();

            if (!HasCardsInDeck(deck, deckPool))
            {
                AddDeathByDeckEffect(effect.TargetId);
            }
        }

        /// <summary>
        /// The death effect names the player who drew.
        /// </summary>
        private void AddDeathByDeckEffect(int playerId)
        {
            var effect = Instances.Acquire<DeathByDeckEffect>();
            effect.TargetId = playerId;
            Effects.AddToCurrentGroup(effect);
        }

        private bool HasCardsInDeck(Deck deck, OrderedCardPool pool)
        {
            // The pool must hold more than MinimumSize card ids. With MinimumSize 0, an empty pool
            // counts as having no cards; with MinimumSize 2, a pool of 2 also counts as empty.
            return pool.CardIds.Count > deck.MinimumSize;
        }
    }
}
