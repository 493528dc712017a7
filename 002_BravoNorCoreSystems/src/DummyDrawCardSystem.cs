/*
 * Handles a DrawCardEffect by adding a freshly made dummy card to the effect's hand, with no deck
 * lookup or hand-size check. The drawn card id is stored on the effect, and a DrawCardRecord is
 * filled from it.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    public class DummyDrawCardSystem : EffectSystem
    {
        [Inject]
        public EntityModel Entities { private get; set; }

        [Inject]
        public HandModifier HandModifier { private get; set; }

        [Inject]
        public History History { private get; set; }

        [Inject]
        public DummyCardFactory DummyCardFactory { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<DrawCardEffect>(ProcessEffect);
        }

        public void ProcessEffect(DrawCardEffect effect)
        {
            var card = DummyCardFactory.CreateDummyCard();
			var handEntity = Entities.GetEntityById(effect.HandId);
            HandModifier.AddCard(handEntity, card);
            RecordCardWasDrawn(card, effect);
        }

        private void RecordCardWasDrawn(Entity card, DrawCardEffect effect)
        {
            // The effect is updated before the record is added, so SetDataFromEffect picks up the
            // dummy card's id.
            effect.DrawnCardId = card.Id;
            var record = History.AddRecord<DrawCardRecord>();
            record.SetDataFromEffect(effect);
        }
    }
}
