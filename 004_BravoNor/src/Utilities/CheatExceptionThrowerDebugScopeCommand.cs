/*
 * Scope command that sets the base class's Entries to the six entries from its injected builder.
 * CheatsBinder runs it last in the debug-entry chain.
 */
using LanroNix;

namespace BravoNor.Utilities
{
    public class CheatExceptionThrowerDebugScopeCommand : AddDebugMenuScopeCommand
    {
        [Inject]
        public CheatExceptionThrowerDebugEntrySetBuilder CheatExceptionThrowerDebugEntrySetBuilder { private get; set; }

        protected override void BuildEntries()
        {
            Entries = CheatExceptionThrowerDebugEntrySetBuilder.BuildSet();
        }

    }

}
