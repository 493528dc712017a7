using System.Collections.Generic;
using BravoNor.Engine;

namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// The foreseen outcome of a card fighting in a lane: the card itself and what it fights.
    /// </summary>
    public class LaneCombatResult : Poolable
    {
        public readonly LaneCombatantData AllyCombatantData = new LaneCombatantData();
        public readonly List<LaneCombatantData> EnemyCombatantData = new List<LaneCombatantData>();

        /// <summary>
        /// The card hits the opposing hero, the lane having no opposing fighter.
        /// </summary>
        public bool IsAttackingPlayer()
        {
            return EnemyCombatantData.Count == 1 && EnemyCombatantData[0].IsPlayer;
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            AllyCombatantData.Id = -1;
            AllyCombatantData.WillSurvive = false;
            AllyCombatantData.IsPlayer = false;
            EnemyCombatantData.Clear();
        }
    }
}
