/*
 * Creates new cards from a card guid and places them in a player's deck. The effect targets the
 * player, and the deck entity is found through PlayerUtils.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Systems {
    public class CreateCardInDeckSystem : EffectSystem {
        [Inject]
        public CardEntityFactory CardFactory { private get; set; }

        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public DeckModifier DeckModifier { private get; set; }

        public void RegisterEffectHandlers (EffectRouter router) {
            router.RegisterForEffect<CreateCardInDeckEffect>(ProcessEffect);
        }

        private void ProcessEffect (CreateCardInDeckEffect effect) {
            var player = Model.GetEntityById(effect.TargetId);
            var deck = PlayerUtils.GetDeckEntityFromPlayer(player, Model);

            // AmountToCreate is the loop bound, so zero or a negative amount creates nothing. With
            // 3, three separate cards are created and each is inserted at the same DeckPosition.
            for (int i = 0; i < effect.AmountToCreate; ++i) {
                var card = CreateCard(effect);

                // A card the factory could not create is skipped, so fewer than AmountToCreate
                // cards may reach the deck.
                if (card != null) {
                    DeckModifier.AddCardToPosition(card.Id, deck.Id, effect.DeckPosition);
                }
            }
        }

        private Entity CreateCard(CreateCardInDeckEffect effect) {
            return CardFactory.CreateCardEntityWithDefaultOwner(effect.CardGuid);
        }
    }
}
