/*
 * Answers whether a player may still mulligan. The result is true only when that player's entity
 * is among the player entities carrying a Mulligan component, found by a linear scan by id.
 */
using System.Collections.Generic;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Game
{
    public class MulliganChecker
    {
        [Inject]
        public PlayerEntityFinder PlayerEntityFinder { private get; set; }

        public virtual bool CanPlayerMulligan(int playerId)
        {
            List<Entity> entities = PlayerEntityFinder.FindPlayerEntitiesWithComponent(typeof(Mulligan));

            for (int i = 0; i < entities.Count; i++)
            {
                if (entities[i].Id == playerId)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
