/*
 * Builds the metagame debug menu entries as path/node pairs. One entry is a button that dispatches
 * UpdateSwrveCampaignsSignal with a callback that ignores its result. The other is a toggle that
 * switches AutoDeckBuilder verbose logging and the DECKBUILDER log channel threshold together.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Game;
using BravoNor.Swrve;

namespace BravoNor.Utilities
{
    public class MetagameDebugEntrySetBuilder : DebugEntrySetBuilder
    {
        [Inject]
        public UpdateSwrveCampaignsSignal UpdateSwrveCampaignsSignal { private get; set; }
        [Inject]
        public AutoDeckBuilder AutoDeckBuilder { private get; set; }
        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        public List<KeyValuePair<string, DebugEntryNode>> BuildSet()
        {
            var set = new List<KeyValuePair<string, DebugEntryNode>>();

            AddPersistenceEntries(set);

            return set;
        }

        private void AddPersistenceEntries(ICollection<KeyValuePair<string, DebugEntryNode>> targetSet)
        {
            NotifierDebugEntryNode syncPersistenceEntry = new NotifierDebugEntryNode();
            syncPersistenceEntry.Clicked.AddListener(delegate()
            {
                // The signal takes a bool callback; this empty lambda discards the result.
                UpdateSwrveCampaignsSignal.Dispatch((bool arg) => {});
            });
            PushEntry(targetSet, "Metagame/Update Swrve Campaigns", syncPersistenceEntry);

            // create a toggle to enable verbose deckbuilder logging
            Action<bool> OnAutoDeckBuilderVerboseLogginUpdated = delegate(bool updatedValue)
            {
                // true maps to the Verbose threshold and false to Error, and the same value is
                // copied onto AutoDeckBuilder.VerboseLogging.
                var logLevel = updatedValue ? ChannelLoggerLevel.Verbose : ChannelLoggerLevel.Error;

                AutoDeckBuilder.VerboseLogging = updatedValue;
                ChannelLogger.SetThreshold("DECKBUILDER", logLevel, false);
            };

            // The toggle starts from the deck builder's flag as it stands when the set is built;
            // later changes take effect through the listener below.
            ToggleDebugEntryNode autoDeckBuilderVerboseLoggingEntry = new ToggleDebugEntryNode(AutoDeckBuilder.VerboseLogging);
            autoDeckBuilderVerboseLoggingEntry.ValueChangedSignal.AddListener(OnAutoDeckBuilderVerboseLogginUpdated);
            PushEntry(targetSet, "Auto Deck Builder/Logging", autoDeckBuilderVerboseLoggingEntry);
        }

        private static void PushEntry(ICollection<KeyValuePair<string, DebugEntryNode>> targetSet, string path, DebugEntryNode newNode)
        {
            // In BuildSet the target is a List, so entries keep insertion order and the Swrve
            // entry comes before the deck builder toggle.
            targetSet.Add(new KeyValuePair<string, DebugEntryNode>(path, newNode));
        }
    }
}
