using System;
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems.Utilities
{
    /// <summary>
    /// Finds a player who has lost and ends the match for them.
    /// </summary>
    public class LossProccessor
    {
        [Inject]
        public EntityFinder Finder { private get; set; }

        [Inject]
        public History History { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public EffectCollection Effects { private get; set; }

        /// <summary>
        /// Of the players the query matches, the one ordered first by the comparison; null when
        /// none matches.
        /// </summary>
        public Entity FindLosingPlayer(EntityQuery query, Comparison<Entity> comparison)
        {
            List<Entity> players = Finder.FindEntities(query);
            if (players.Count == 0)
            {
                return null;
            }

            players.Sort(comparison);
            return players[0];
        }

        /// <summary>
        /// Null means nobody lost. The first loss of the match is recorded and an effect that
        /// never resolves joins the current group, right behind the effect being processed, so
        /// the match stops there. Later losses change nothing.
        /// </summary>
        public void ProcessPotentialLoss(Entity losingPlayer)
        {
            if (losingPlayer == null || IsGameOver())
            {
                return;
            }

            LoseRecord record = History.AddRecord<LoseRecord>();
            record.TargetId = losingPlayer.Id;

            Effects.AddToCurrentGroup(Instances.Acquire<UnresolvableBlockingEffect>());
        }

        private bool IsGameOver()
        {
            foreach (Record record in History.GetRecords())
            {
                if (record is LoseRecord)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
