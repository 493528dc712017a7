/*
 * Adds a Draper section to the debug menu with three entries: a toggle for the client-test
 * attribute flag, a toggle between GATS-driven and regular attributes, and a live list of the
 * current attributes. The scope command only fills its entries from the set builder. The set
 * builder reads and writes the shared DebugConfig and the GATS throttle cheat.
 */
using System.Collections.Generic;

namespace BravoNor.Utilities
{
    public class DraperDebugScopeCommand : AddDebugMenuScopeCommand
    {
        [Inject]
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public DraperDebugEntrySetBuilder RelevantSet { private get; set; }

        protected override void BuildEntries() { Entries = RelevantSet.BuildSet(); }
    }

    public class DraperDebugEntrySetBuilder : DebugEntrySetBuilder
    {
        [Inject]
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public Cheats.DebugConfig DebugConfig { private get; set; }

        [Inject(Cheats.ThrottleCheats.GatsDraper)]
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public Cheats.ThrottleCheatEnabledProvider GatsDraperCheatEnabledProvider { private get; set; }

        [Inject]
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public Draper.DraperAttributesBuilderInterface DraperAttributesBuilder { private get; set; }

        public List<KeyValuePair<string, DebugEntryNode>> BuildSet()
        {
            var relevantSet = new List<KeyValuePair<string, DebugEntryNode>>();

            AddClientTestToggle(relevantSet);
            AddGatsDraperToggle(relevantSet);
            AddCurrentAttributesDetails(relevantSet);

            return relevantSet;
        }

        private void AddClientTestToggle(ICollection<KeyValuePair<string, DebugEntryNode>> entries)
        {
            // The toggle starts from the current DebugConfig value and writes any change back to
            // it, with no other effect.
            var toggleNode = new ToggleDebugEntryNode(DebugConfig.DraperClientTestAttribute);

            toggleNode.ValueChangedSignal.AddListener(
                (bool updatedValue) =>
                {
                    DebugConfig.DraperClientTestAttribute = updatedValue;
                });

            PushEntry(entries, "Draper/ClientTest attribute", toggleNode);
        }

        private void AddGatsDraperToggle(ICollection<KeyValuePair<string, DebugEntryNode>> entries)
        {
            // DebugConfig is resynced from the cheat flag each time the set is built, so the
            // toggle opens showing the cheat's state even if DebugConfig was changed elsewhere.
            DebugConfig.UseGatsDraperAttributes = GatsDraperCheatEnabledProvider.ThrottleCheatEnabled;

            var toggleNode = new ToggleDebugEntryNode(DebugConfig.UseGatsDraperAttributes);

            toggleNode.ValueChangedSignal.AddListener(
                (bool updatedValue) =>
                {
                    DebugConfig.UseGatsDraperAttributes = updatedValue;
                    // Both values are set. DebugConfig switches the decider's choice at once,
                    // because the decider reads the cheat only on its first call. The cheat flag
                    // stays in step with the value read at the next build of this set.
                    GatsDraperCheatEnabledProvider.ThrottleCheatEnabled = updatedValue;
                });

            PushEntry(entries, "Draper/Toggle Gats Cheat Attributes", toggleNode);
        }

        private void AddCurrentAttributesDetails(ICollection<KeyValuePair<string, DebugEntryNode>> entries)
        {
            // The list node holds the injected builder, which is the decider when cheats are
            // enabled, so it shows whichever attributes the toggle selects.
            var detailNode = new DraperAttributesListDebugEntryNode(DraperAttributesBuilder);
            PushEntry(entries, "Draper/Attributes", detailNode);
        }

        private static void PushEntry(ICollection<KeyValuePair<string, DebugEntryNode>> targetSet, string path,
            DebugEntryNode newNode) { targetSet.Add(new KeyValuePair<string, DebugEntryNode>(path, newNode)); }
    }
}
