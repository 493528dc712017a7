using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// Foresees the fight of a fighter about to be played into a lane: it strikes the opposing
    /// front fighter, or the opposing hero when the lane has none, and takes the attack of every
    /// opposing fighter of the lane.
    /// </summary>
    public class LaneCombatUtils
    {
        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public EntityUtils EntityUtils { private get; set; }

        /// <summary>
        /// A pooled result; the caller returns it.
        /// </summary>
        public LaneCombatResult GetCombatResult(int cardId, int laneId, int orderInLane)
        {
            LaneCombatResult result = Instances.Acquire<LaneCombatResult>();
            Entity card = Model.GetEntityById(cardId);
            Lane lane = Model.GetComponentByEntityId<Lane>(laneId);
            int ownerId = EntityUtils.GetOwnerId(cardId);
            int attack = GetAttack(card);
            bool deadly = card != null && card.HasGrantableAbility<Deadly>();

            int damageTaken = 0;
            // A missing lane counts as empty, so the card is judged against the opposing hero.
            IList<int> enemies = lane == null ? new List<int>() : lane.GetFightersNotForPlayer(ownerId);
            foreach (int enemyId in enemies)
            {
                // Every opposing fighter adds its attack, not only the front one. Example: attacks
                // 2 and 3 deal 5.
                damageTaken += GetAttack(Model.GetEntityById(enemyId));
            }

            if (enemies.Count == 0)
            {
                // The first player entity that is not the owner is taken as the opposing hero.
                int heroId = FindOpposingHero(ownerId);
                LaneCombatantData hero = new LaneCombatantData { Id = heroId, IsPlayer = true };
                // The hero survives only with health strictly above the attack; deadly is not
                // applied to the hero.
                hero.WillSurvive = GetHealth(Model.GetEntityById(heroId)) > attack;
                result.EnemyCombatantData.Add(hero);
            }
            else
            {
                // The target is the front fighter of the player who owns the first listed enemy.
                int targetId = lane.GetFrontFighterForPlayer(lane.GetPlayerForFighter(enemies[0]));
                Entity target = Model.GetEntityById(targetId);
                LaneCombatantData enemy = new LaneCombatantData { Id = targetId };
                // A deadly card kills its target whenever its attack is above 0, whatever the
                // target's health.
                enemy.WillSurvive = !(deadly && attack > 0) && GetHealth(target) > attack;
                result.EnemyCombatantData.Add(enemy);
            }

            result.AllyCombatantData.Id = cardId;
            result.AllyCombatantData.IsPlayer = false;
            // Equal health does not survive. Example: health 5 against attacks 2 and 3 dies.
            result.AllyCombatantData.WillSurvive = GetHealth(card) > damageTaken;
            return result;
        }

        private int FindOpposingHero(int ownerId)
        {
            foreach (Entity entity in Model.GetAllEntities())
            {
                if (entity.HasComponent<Player>() && entity.Id != ownerId)
                {
                    return entity.Id;
                }
            }
            return -1;
        }

        private static int GetAttack(Entity entity)
        {
            Attack attack = entity == null ? null : entity.GetComponent<Attack>();
            return attack == null ? 0 : attack.CalculateAttack();
        }

        private static int GetHealth(Entity entity)
        {
            Health health = entity == null ? null : entity.GetComponent<Health>();
            return health == null ? 0 : health.CalculateHealth();
        }
    }
}
