using System.Collections.Generic;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Systems
{
    /// <summary>
    /// Runs the combat phase: the lanes fight one after another in combat order, and in a lane
    /// every fighter attacks. The attacks of one lane form one group, so fighters killed there
    /// still strike back before they are discarded.
    /// </summary>
    public class LaneCombatSystem : EffectSystem
    {
        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public EffectCollection Effects { private get; set; }

        [Inject]
        public LocationSorter LocationSorter { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<CombatPhaseStartEffect>(ProcessEffect);
            router.RegisterForEffect<LaneCombatStartEffect>(ProcessEffect);
        }

        /// <summary>
        /// Each lane that holds a fighter gets a group of its own, from its start to its end.
        /// </summary>
        public void ProcessEffect(CombatPhaseStartEffect effect)
        {
            List<Entity> lanes = new List<Entity>();
            foreach (Entity entity in Model.GetAllEntities())
            {
                Lane lane = entity.GetComponent<Lane>();
                if (lane != null && lane.GetNumTotalFighters() > 0)
                {
                    lanes.Add(entity);
                }
            }
            lanes.Sort((lane1, lane2) =>
                lane1.GetComponent<Lane>().CombatOrderIndex.CompareTo(lane2.GetComponent<Lane>().CombatOrderIndex));

            foreach (Entity lane in lanes)
            {
                Effects.AddAfterCurrentGroup(CreateForLane<LaneCombatStartEffect>(lane.Id), CreateForLane<LaneCombatEndEffect>(lane.Id));
            }
        }

        /// <summary>
        /// Every fighter in the lane with attack above 0 attacks with its current attack, in board
        /// order, right after the lane's start. A slowed fighter sits this fight out.
        /// </summary>
        public void ProcessEffect(LaneCombatStartEffect effect)
        {
            Lane lane = Model.GetComponentByEntityId<Lane>(effect.TargetId);
            List<Entity> fighters = new List<Entity>();
            foreach (List<int> playerFighters in lane.PlayerToFighterMap.Values)
            {
                foreach (int fighterId in playerFighters)
                {
                    fighters.Add(Model.GetEntityById(fighterId));
                }
            }
            fighters.Sort(LocationSorter);

            foreach (Entity fighter in fighters)
            {
                Attack attack = fighter.GetComponent<Attack>();
                int attackValue = attack == null ? 0 : attack.CalculateAttack();
                if (attackValue > 0 && !fighter.HasComponent<Slowed>())
                {
                    AttackInLaneEffect attackEffect = Instances.Acquire<AttackInLaneEffect>();
                    attackEffect.SourceId = fighter.Id;
                    attackEffect.TargetId = effect.TargetId;
                    attackEffect.DamageAmount = attackValue;
                    Effects.AddToCurrentGroup(attackEffect);
                }
            }
        }

        private Effect CreateForLane<T>(int laneId) where T : Effect
        {
            T effect = Instances.Acquire<T>();
            effect.TargetId = laneId;
            return effect;
        }
    }
}
