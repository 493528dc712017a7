/*
 * Debug menu scope command whose Entries are the metagame set built by the injected
 * MetagameDebugEntrySetBuilder when BuildEntries runs.
 */
using BravoNor.Game;
using BravoNor.Swrve;

namespace BravoNor.Utilities
{
    public class MetagameDebugScopeCommand : AddDebugMenuScopeCommand
    {
        [Inject]
        public MetagameDebugEntrySetBuilder RelevantSet { private get; set; }

        protected override void BuildEntries()
        {
            Entries = RelevantSet.BuildSet();
        }
    }
}
