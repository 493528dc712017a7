/*
 * On every damage effect, looks among the players matched by the Player and zero-health queries
 * for a losing player and hands the result to the loss processor. The query is built once per
 * system instance and reused for every damage effect. CompareDeadPlayersByHealth is passed to
 * FindLosingPlayer as its ordering between dead players.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;

namespace BravoNor.Core.Systems
{
    public class LoseByHealthSystem : EffectSystem
    {
        private readonly EntityQuery PlayerQuery = CreatePlayerHealthQuery();

        [Inject]
        public LossProccessor LossProccessor { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<DamageEffect>(ProcessEffect);
        }

        public void ProcessEffect(DamageEffect effect)
        {
            // The damage effect itself is not read, so every damage effect rechecks all players
            // matched by PlayerQuery.
            Entity losingPlayer = LossProccessor.FindLosingPlayer(PlayerQuery, CompareDeadPlayersByHealth);

            LossProccessor.ProcessPotentialLoss(losingPlayer);
        }

        /// <summary>
        /// Orders dead players: when only one side is zombies, the zombie player comes first; two
        /// players of the same side compare equal.
        /// </summary>
        private int CompareDeadPlayersByHealth(Entity player1, Entity player2)
        {
            bool player1IsZombies = player1.HasComponent<Zombies>();
            bool player2IsZombies = player2.HasComponent<Zombies>();

            bool bothPlanetsIntact = player1IsZombies == player2IsZombies;
            if (bothPlanetsIntact)
            {
                return 0;
            }

            // Reached only when exactly one of the two is zombies, so player1IsZombies alone
            // decides the result: true gives -1 and false gives 1.
            bool player2Destroyed = player1IsZombies;
            return player2Destroyed ? -1 : 1;
        }

        private static EntityQuery CreatePlayerHealthQuery()
        {
            var query = new CompositeAllQuery();
            query.AddQuery(new HasComponentQuery(typeof(Player)));
            query.AddQuery(new ZeroHealthQuery());

            return query;
        }
    }
}
