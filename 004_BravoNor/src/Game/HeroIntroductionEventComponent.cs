/*
 * Scene component that turns its inspector fields into a HeroIntroductionConfig whose trigger is
 * record based, firing on the given turn number and record type. It writes no localized strings,
 * and both methods ignore nodeId.
 */
using BravoNor.Core.Data;
using BravoNor.Engine.Records;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.Game
{
    [AddComponentMenu("Game Event - Hero Introduction Story Point")]
    public class HeroIntroductionEventComponent : GameEventDataComponent
    {
        public int TurnNumber;
        public RecordType TriggerRecordType;

        public override GameEventConfig ToGameEventConfig(string nodeId)
        {
            return new HeroIntroductionConfig
            {
                TriggerConfig =
                {
                    Type = GameEventTriggerType.RecordBased,
                    TurnNumber = TurnNumber,
                    RecordType = TriggerRecordType
                }
            };
        }

        public override void GenerateLocalizedStrings(LocalizedStringWriter writer, string nodeId)
        {
        }
    }
}
