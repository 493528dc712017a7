/*
 * Editor component for authoring a draw-card callout. It turns its fields into a
 * DrawCardCalloutConfig that triggers when the chosen card is drawn on the given turn, and it
 * writes the message text into the localization strings.
 */
using BravoNor.Utilities;
using BravoNor.Core.Data;
using UnityEngine;

namespace BravoNor.Game
{
    [AddComponentMenu("Game Event - Draw Card Lockup")]
    public class DrawCardCalloutEventComponent : GameEventDataComponent
    {
        public int TurnNumber;

        [MultilineAttribute(5)]
        [Space(10)]
        public string Text;

        [Space(10)]
        public CardEntry Card = new CardEntry();

        [Space(10)]
        public GameEventDismisserEditorData Dismisser = new GameEventDismisserEditorData();

        [Space(10)] 
        public MessageNarrator Narrator;

        public override GameEventConfig ToGameEventConfig(string nodeId)
        {
            var result = new DrawCardCalloutConfig();
            result.TriggerConfig.Type = GameEventTriggerType.DrawCardAppearance;
            result.TriggerConfig.TurnNumber = TurnNumber;
            result.TriggerConfig.CardId = Card.CardGuid;
            Dismisser.CopyValuesTo(result.DismissConfig);
            // This and GenerateLocalizedStrings derive the key from the same node id, so the
            // config points at the string written there; for example, a base key "Intro" gives
            // "Intro_MessageText".
            result.TextKey = GetTextKey(nodeId);
            result.Narrator = Narrator;
            return result;
        }

        public override void GenerateLocalizedStrings(LocalizedStringWriter writer, string nodeId)
        {
            string textKey = GetTextKey(nodeId);
            writer.AddString(textKey, Text);
        }

        private string GetTextKey(string nodeId)
        {
            var baseKey = GetLocalizedStringBaseKey(nodeId);
            return baseKey + "_MessageText";
        }
    }
}
