/*
 * Editor component that turns a turn number into a combat tutorial game-event config. It adds no
 * localized strings and ignores the node id.
 */
using UnityEngine;
using BravoNor.Core.Data;
using BravoNor.Utilities;

namespace BravoNor.Game
{
    [AddComponentMenu("Game Event - Combat Tutorial")]
    public class CombatTutorialEventComponent : GameEventDataComponent
    {
        public int TurnNumber;

        public override GameEventConfig ToGameEventConfig(string nodeId)
        {
            return new CombatTutorialConfig()
            {
                TurnNumber = TurnNumber
            };
        }

        public override void GenerateLocalizedStrings(LocalizedStringWriter writer, string nodeId)
        {
        }
    }
}
