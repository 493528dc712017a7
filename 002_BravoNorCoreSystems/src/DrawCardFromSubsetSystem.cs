/*
 * Puts a newly created card, picked from a subset, into a hand and logs the draw. ProcessEffect
 * checks hand capacity first. CardFromSubsetFinder then picks a card id, the factory builds the
 * entity, HandModifier adds it, and a DrawCardRecord is written.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems {
    public class DrawCardFromSubsetSystem : EffectSystem {
        [Inject]
        public CardEntityFactory CardFactory { private get; set; }

        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public HandModifier HandModifier { private get; set; }

        [Inject]
        public History History { private get; set; }

        [Inject]
        public CardFromSubsetFinder CardFromSubsetFinder { private get; set; }

        public void RegisterEffectHandlers (EffectRouter router) {
            router.RegisterForEffect<DrawCardFromSubsetEffect>(ProcessEffect);
        }

        private void ProcessEffect (DrawCardFromSubsetEffect effect) {
            var hand = Model.GetEntityById(effect.HandId);
            var handComponent = hand.GetComponent<Hand>();

            // A full hand means no card is looked up or created at all.
            if (handComponent.ContainsLessThanMaximum()) {
                DrawCard(effect, hand);
            }
        }

        private void DrawCard (DrawCardFromSubsetEffect effect, Entity handEntity) {
            var card = CardFromSubsetFinder.FindCard(effect.Subset);

            // The finder returns -1 when the subset yields no card; in that case nothing is drawn
            // or recorded.
            if (card != -1) {
                var cardEntity = CardFactory.CreateCardEntityWithDefaultOwner(card);

                // If the factory returns no entity, the draw ends silently without a record.
                if (cardEntity != null) {
                    AddCardToHand(effect, handEntity, cardEntity);
                }
            }
        }

        private void AddCardToHand (DrawCardFromSubsetEffect effect, Entity handEntity, Entity cardEntity) {
            HandModifier.AddCard(handEntity, cardEntity);

            // DrawnCardId must be set before the record is written, because the record copies its
            // card id from the effect.
            effect.DrawnCardId = cardEntity.Id;

            RecordCardWasDrawn(effect);
        }

        private void RecordCardWasDrawn (DrawCardFromSubsetEffect effect) {
            var record = History.AddRecord<DrawCardRecord>();
            record.CardId = effect.DrawnCardId;
            record.HandId = effect.HandId;
            // The other record ids are filled from the effect itself.
            record.SetDefaultIdsFromEffect(effect);
        }
    }
}
