/*
 * A debug menu scope command whose entries come entirely from the injected
 * IdentityDebugEntrySetBuilder.
 */
using BravoNor.Application;
using BravoNor.Utilities;

namespace BravoNor.Identity
{
    public class IdentityDebugScopeCommand : AddDebugMenuScopeCommand {
        [Inject]
        public IdentityDebugEntrySetBuilder RelevantSet { private get; set; }

        protected override void BuildEntries() {
            Entries = RelevantSet.BuildSet();
        }
    }
}
