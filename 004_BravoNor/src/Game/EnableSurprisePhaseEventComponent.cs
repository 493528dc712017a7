/*
 * Converts this inspector component into an EnableSurprisePhaseConfig that carries Enabled and a
 * single-player-turn trigger for TurnNumber on records of TriggerRecordType.
 */
using BravoNor.Core.Data;
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
    [UnityEngine.AddComponentMenu("Game Event - Enable Surprise Phase")]
    public class EnableSurprisePhaseEventComponent : GameEventDataComponent
    {
        public int TurnNumber;
        public RecordType TriggerRecordType;
        public bool Enabled;

        /// <summary>
        /// Builds a fresh config on every call, so the copies it returns share no state.
        /// </summary>
        public override GameEventConfig ToGameEventConfig(string nodeId)
        {
            EnableSurprisePhaseConfig enableSurprisePhaseConfig = new EnableSurprisePhaseConfig();
            enableSurprisePhaseConfig.Enabled = Enabled;
            enableSurprisePhaseConfig.TriggerConfig.Type = GameEventTriggerType.SinglePlayerTurn;
            enableSurprisePhaseConfig.TriggerConfig.TurnNumber = TurnNumber;
            enableSurprisePhaseConfig.TriggerConfig.RecordType = TriggerRecordType;
            return enableSurprisePhaseConfig;
        }

        /// <summary>
        /// Adds nothing to the writer.
        /// </summary>
        public override void GenerateLocalizedStrings(BravoNor.Utilities.LocalizedStringWriter writer, string nodeId)
        {
            
        }
    }
}
