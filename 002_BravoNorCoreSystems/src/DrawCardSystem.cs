using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    /// <summary>
    /// Draws the top card of a player's deck into the player's hand.
    /// </summary>
    public class DrawCardSystem : EffectSystem
    {
        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public HandModifier HandModifier { private get; set; }

        [Inject]
        public History History { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<DrawCardEffect>(ProcessEffect);
        }

        /// <summary>
        /// The deck and hand default to those of the target player. Nothing is drawn from an empty
        /// deck or into a full hand, and then DrawnCardId stays -1 and no record is written.
        /// </summary>
        public void ProcessEffect(DrawCardEffect effect)
        {
            Entity player = Model.GetEntityById(effect.TargetId);
            if (effect.DeckId == -1 && player != null)
            {
                effect.DeckId = IdOf(PlayerUtils.GetDeckEntityFromPlayer(player, Model));
            }
            if (effect.HandId == -1 && player != null)
            {
                effect.HandId = IdOf(PlayerUtils.GetHandEntityFromPlayer(player, Model));
            }

            Entity deck = Model.GetEntityById(effect.DeckId);
            Entity hand = Model.GetEntityById(effect.HandId);
            if (deck == null || hand == null || !hand.GetComponent<Hand>().ContainsLessThanMaximum())
            {
                return;
            }

            OrderedCardPool pool = deck.GetComponent<OrderedCardPool>();
            Entity card = Model.GetEntityById(pool.GetNextCard());
            if (card == null)
            {
                return;
            }

            pool.CardIds.Remove(card.Id);
            card.RemoveComponent<DeckElement>();
            HandModifier.AddCard(hand, card);

            effect.DrawnCardId = card.Id;
            History.AddRecord<DrawCardRecord>().SetDataFromEffect(effect);
        }

        private static int IdOf(Entity entity)
        {
            return entity == null ? -1 : entity.Id;
        }
    }
}
