/*
 * Exposes an editor component that turns a scripted turn into a ScriptedTurnEventConfig. The
 * component's turn number, surprise-phase flag and continue flag go onto that config, and each
 * listed play becomes a ScriptedPlayEventConfig with the card's guid and lane index, in list
 * order. Nothing is written for localization.
 */
using BravoNor.Core.Data;
using BravoNor.Game;
using BravoNor.Utilities;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Game
{
    [AddComponentMenu("Game Event - Scripted Play")]
    public class ScriptedPlayEventsComponent : GameEventDataComponent
    {
        public int TurnNumber;
        public bool PlayDuringSurprise;
        public bool ContinuePlaying;
        public List<ScriptedPlayEvent> Plays = new List<ScriptedPlayEvent>();

        public override GameEventConfig ToGameEventConfig(string nodeId = "")
        {
            var eventConfig = new ScriptedTurnEventConfig
            {
                ContinuePlaying = ContinuePlaying,
                PlayDuringSurprise = PlayDuringSurprise,
                TurnNumber = TurnNumber
            };

            foreach (var scriptedPlayEvent in Plays)
            {
                eventConfig.Plays.Add(new ScriptedPlayEventConfig
                {
                    CardGuid = scriptedPlayEvent.Card.CardGuid,
                    LaneIndex = scriptedPlayEvent.LaneIndex,
                });
            }

            return eventConfig;
        }

        /// <summary>
        /// Adds nothing to the writer, whatever node id is passed.
        /// </summary>
        public override void GenerateLocalizedStrings(LocalizedStringWriter writer, string nodeId)
        {

        }
    }

    /// <summary>
    /// One scripted play: a card entry and the lane it is played into. The component copies only
    /// the card's guid into the config.
    /// </summary>
    [System.Serializable]
    public class ScriptedPlayEvent
    {
        public CardEntry Card;
        public int LaneIndex;
    }
}
