/*
 * Adds a debug-menu scope whose entries come from an injected builder.
 */
namespace BravoNor.Utilities
{
    public class UserDebugScopeCommand : AddDebugMenuScopeCommand
    {
        public UserDebugScopeCommand() : base()
        {
        }

        [Inject]
        public UserDebugEntrySetBuilder RelevantSet { private get; set; }

        protected override void BuildEntries()
        {
            // RelevantSet must be injected before this runs.
            Entries = RelevantSet.BuildSet();
        }
    }
}
