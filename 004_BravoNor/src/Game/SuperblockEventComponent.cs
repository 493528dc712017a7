/*
 * Holds inspector data for forcing a Superblock draw; ToGameEventConfig converts it into a
 * SuperblockEventConfig with the turn number, the faction and the chosen card's guid. It writes no
 * localized strings.
 */
using BravoNor.Core.Data;
using BravoNor.Engine;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.Game
{
    [AddComponentMenu("Game Event - Force Superblock")]
    public class SuperblockEventComponent : GameEventDataComponent
    {
        public int TurnNumber;
        public FactionType Faction;

        public CardEntry CardToDraw;

        public override GameEventConfig ToGameEventConfig(string nodeId)
        {
            SuperblockEventConfig config = new SuperblockEventConfig
            {
                TurnNumber = TurnNumber,
                Faction = Faction,
                CardToDrawId = CardToDraw.CardGuid
            };

            return config;
        }

        public override void GenerateLocalizedStrings(LocalizedStringWriter writer, string nodeId)
        {
        }
    }
}
