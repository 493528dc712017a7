using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    /// <summary>
    /// Returns a card from the board to its owner's hand, healed and no longer dying.
    /// </summary>
    public class ReturnToHandFromPlaySystem : EffectSystem
    {
        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public History History { private get; set; }

        [Inject]
        public HandModifier HandModifier { private get; set; }

        [Inject]
        public LaneModifier LaneModifier { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<ReturnToHandFromPlayEffect>(ProcessEffect);
        }

        public void ProcessEffect(ReturnToHandFromPlayEffect effect)
        {
            Entity card = Model.GetEntityById(effect.TargetId);
            Owner owner = card == null ? null : card.GetComponent<Owner>();
            Entity player = owner == null ? null : Model.GetEntityById(owner.OwnerId);
            Entity hand = player == null ? null : PlayerUtils.GetHandEntityFromPlayer(player, Model);
            if (hand == null)
            {
                return;
            }

            LaneModifier.RemoveCardFromLanes(card);
            card.RemoveComponent<FaceDown>();
            card.RemoveComponent<MarkedForDeath>();
            card.RemoveComponent<Dead>();
            LethalDamageList.StripLethality(card);
            Health health = card.GetComponent<Health>();
            if (health != null)
            {
                health.CurrentDamage = 0;
            }
            HandModifier.AddCard(hand, card);

            History.AddRecord<ReturnToHandFromPlayRecord>().SetDefaultIdsFromEffect(effect);
        }
    }
}
