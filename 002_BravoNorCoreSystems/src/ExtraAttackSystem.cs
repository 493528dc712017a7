using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Systems
{
    /// <summary>
    /// Gives a fighter that is still in a lane one more attack there with its current attack.
    /// </summary>
    public class ExtraAttackSystem : EffectSystem
    {
        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public EffectCollection Effects { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<ExtraAttackEffect>(ProcessEffect);
        }

        public void ProcessEffect(ExtraAttackEffect effect)
        {
            Entity fighter = Model.GetEntityById(effect.TargetId);
            LaneElement element = fighter == null ? null : fighter.GetComponent<LaneElement>();
            Attack attack = fighter == null ? null : fighter.GetComponent<Attack>();
            // The extra attack is skipped for a missing fighter, one in no lane, one with no
            // Attack, and one already marked for death.
            if (element == null || element.LaneIds.Count == 0 || attack == null || fighter.HasComponent<MarkedForDeath>())
            {
                return;
            }

            AttackInLaneEffect attackEffect = Instances.Acquire<AttackInLaneEffect>();
            attackEffect.SourceId = fighter.Id;
            // Only the first lane the fighter is in is attacked.
            attackEffect.TargetId = element.LaneIds[0];
            // Damage is fixed when the effect is queued, so changes to attack made afterwards do
            // not alter it.
            attackEffect.DamageAmount = attack.CalculateAttack();
            Effects.AddToCurrentGroup(attackEffect);
        }
    }
}
