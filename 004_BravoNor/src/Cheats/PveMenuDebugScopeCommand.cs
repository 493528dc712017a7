using BravoNor.Utilities;

namespace BravoNor.Cheats
{
    /// <summary>
    /// Fills a debug-menu scope with the PVE entries.
    /// </summary>
    public class PveMenuDebugScopeCommand : AddDebugMenuScopeCommand
    {
        [Inject]
        public PveMenuDebugEntrySetBuilder RelevantSet { private get; set; }

        protected override void BuildEntries()
        {
            Entries = RelevantSet.BuildSet();
        }
    }
}
