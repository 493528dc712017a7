/*
 * Fills this debug menu scope's entries with the Facebook debug set built by the injected builder.
 */
using BravoNor.Utilities;

namespace BravoNor.Utilities
{
    public class FacebookDebugScopeCommand : AddDebugMenuScopeCommand
    {
        [Inject]
        public FacebookDebugEntrySetBuilder RelevantSet { private get; set; }

        protected override void BuildEntries()
        {
            Entries = RelevantSet.BuildSet();
        }
    }
}
