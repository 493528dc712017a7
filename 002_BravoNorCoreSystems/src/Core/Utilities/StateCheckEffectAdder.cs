using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// Queues the effects that bring last turn's state up to date at the start of a turn.
    /// </summary>
    public class StateCheckEffectAdder
    {
        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public EffectCollection Effects { private get; set; }

        /// <summary>
        /// One group with a ResetLaneCombatHistoryEffect for every lane that keeps a combat
        /// history and an UnslowEffect for every slowed entity. Nothing is queued when there is
        /// nothing to reset.
        /// </summary>
        public void AddStateCheckEffects()
        {
            PoolableList<Effect> stateChecks = Instances.Acquire<PoolableList<Effect>>();

            foreach (Entity entity in Model.GetAllEntities())
            {
                if (entity.HasComponent<LaneCombatHistory>())
                {
                    stateChecks.Add(CreateEffect<ResetLaneCombatHistoryEffect>(entity.Id));
                }
                if (entity.HasComponent<Slowed>())
                {
                    stateChecks.Add(CreateEffect<UnslowEffect>(entity.Id));
                }
            }

            if (stateChecks.Count > 0)
            {
                Effects.AddGroup(stateChecks);
            }

            Instances.Return(stateChecks);
        }

        private Effect CreateEffect<T>(int targetId) where T : Effect
        {
            T effect = Instances.Acquire<T>();
            effect.TargetId = targetId;
            return effect;
        }
    }
}
