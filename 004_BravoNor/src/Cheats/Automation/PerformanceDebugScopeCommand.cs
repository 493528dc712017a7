/*
 * Debug menu scope command whose entries come from PerformanceDebugEntrySetBuilder.BuildSet.
 */
using BravoNor.Utilities;

namespace BravoNor.Cheats.Automation
{
    public class PerformanceDebugScopeCommand : AddDebugMenuScopeCommand
    {
        [Inject] public PerformanceDebugEntrySetBuilder RelevantSet { private get; set; }

        protected override void BuildEntries()
        {
            Entries = RelevantSet.BuildSet();
        }
    }
}
