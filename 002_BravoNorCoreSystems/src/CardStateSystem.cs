using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    /// <summary>
    /// The small changes of a card's state: slowing and unslowing, revealing face-down cards
    /// (all of them at the start of the reveal phase), and clearing a lane combat history.
    /// </summary>
    public class CardStateSystem : EffectSystem
    {
        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public History History { private get; set; }

        [Inject]
        public EffectCollection Effects { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<SlowEffect>(ProcessEffect);
            router.RegisterForEffect<UnslowEffect>(ProcessEffect);
            router.RegisterForEffect<RevealPhaseStartEffect>(ProcessEffect);
            router.RegisterForEffect<RevealEffect>(ProcessEffect);
            router.RegisterForEffect<ResetLaneCombatHistoryEffect>(ProcessEffect);
        }

        public void ProcessEffect(SlowEffect effect)
        {
            Entity target = Model.GetEntityById(effect.TargetId);
            if (target != null)
            {
                // Slowing a card that is already slowed adds no second component, but it still
                // adds a record.
                target.GetOrAddComponent<Slowed>();
                History.AddRecord<SlowRecord>().SetDefaultIdsFromEffect(effect);
            }
        }

        public void ProcessEffect(UnslowEffect effect)
        {
            Entity target = Model.GetEntityById(effect.TargetId);
            // The record is added only when a Slowed component was actually removed; unslowing a
            // card that is not slowed leaves no trace.
            if (target != null && target.RemoveComponent<Slowed>() != null)
            {
                History.AddRecord<UnslowRecord>().SetDefaultIdsFromEffect(effect);
            }
        }

        /// <summary>
        /// Every face-down card in a lane is revealed, each by an effect of its own after this
        /// group.
        /// </summary>
        public void ProcessEffect(RevealPhaseStartEffect effect)
        {
            List<Effect> reveals = new List<Effect>();
            foreach (Entity entity in Model.GetAllEntities())
            {
                LaneElement element = entity.GetComponent<LaneElement>();
                // Only face-down cards in at least one lane are revealed. Face-down cards that are
                // in no lane stay hidden.
                if (entity.HasComponent<FaceDown>() && element != null && element.LaneIds.Count > 0)
                {
                    RevealEffect reveal = Instances.Acquire<RevealEffect>();
                    reveal.TargetId = entity.Id;
                    reveals.Add(reveal);
                }
            }

            // No group is added when nothing is face down.
            if (reveals.Count > 0)
            {
                Effects.AddAfterCurrentGroup(reveals);
            }
        }

        public void ProcessEffect(RevealEffect effect)
        {
            Entity target = Model.GetEntityById(effect.TargetId);
            // A card that is already face up gets no second record.
            if (target != null && target.RemoveComponent<FaceDown>() != null)
            {
                History.AddRecord<RevealRecord>().SetDefaultIdsFromEffect(effect);
            }
        }

        /// <summary>
        /// No record is kept, and a missing component is ignored.
        /// </summary>
        public void ProcessEffect(ResetLaneCombatHistoryEffect effect)
        {
            LaneCombatHistory combatHistory = Model.GetComponentByEntityId<LaneCombatHistory>(effect.TargetId);
            if (combatHistory != null)
            {
                combatHistory.Reset();
            }
        }
    }
}
