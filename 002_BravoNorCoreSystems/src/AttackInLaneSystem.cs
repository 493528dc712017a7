using System.Collections.Generic;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Systems
{
    /// <summary>
    /// An attack in a lane hits the front opposing fighter there, or the opposing hero when no
    /// opposing fighter stands in the lane; a strikethrough attacker hits every opposing fighter
    /// in the lane and the hero. The attacker is the source; the lane is the target, or else the
    /// lane the attacker stands in.
    /// </summary>
    public class AttackInLaneSystem : EffectSystem
    {
        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public EffectCollection Effects { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<AttackInLaneEffect>(ProcessEffect);
        }

        /// <summary>
        /// The damage joins the current group right behind the attack.
        /// </summary>
        public void ProcessEffect(AttackInLaneEffect effect)
        {
            Entity attacker = Model.GetEntityById(effect.SourceId);
            int laneId = GetLaneId(effect, attacker);
            Lane lane = Model.GetComponentByEntityId<Lane>(laneId);
            int playerId = PlayerUtils.GetPlayerId(attacker);
            if (lane == null || playerId == -1 || effect.DamageAmount <= 0)
            {
                return;
            }

            IList<int> opposingFighters = lane.GetFightersNotForPlayer(playerId);
            bool strikethrough = attacker.HasGrantableAbility<Strikethrough>();
            List<int> targets = new List<int>();
            if (strikethrough)
            {
                targets.AddRange(opposingFighters);
            }
            else if (opposingFighters.Count > 0)
            {
                targets.Add(opposingFighters[0]);
            }
            if (strikethrough || opposingFighters.Count == 0)
            {
                int heroId = GetOpposingPlayerId(playerId);
                if (heroId != -1)
                {
                    targets.Add(heroId);
                }
            }

            foreach (int targetId in targets)
            {
                DamageEffect damage = Instances.Acquire<DamageEffect>();
                damage.SourceId = attacker.Id;
                damage.TargetId = targetId;
                damage.DamageAmount = effect.DamageAmount;
                damage.LaneId = laneId;
                damage.EffectEntityId = effect.EffectEntityId;
                Effects.AddToCurrentGroup(damage);
            }
        }

        private int GetLaneId(AttackInLaneEffect effect, Entity attacker)
        {
            if (Model.GetComponentByEntityId<Lane>(effect.TargetId) != null)
            {
                return effect.TargetId;
            }

            LaneElement element = attacker == null ? null : attacker.GetComponent<LaneElement>();
            return element == null || element.LaneIds.Count == 0 ? -1 : element.LaneIds[0];
        }

        private int GetOpposingPlayerId(int playerId)
        {
            foreach (Entity entity in Model.GetAllEntities())
            {
                if (entity.HasComponent<Player>() && entity.Id != playerId)
                {
                    return entity.Id;
                }
            }

            return -1;
        }
    }
}
