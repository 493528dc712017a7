/*
 * Scope command that fills the base class's Entries with the editor-only set from its injected
 * builder when BuildEntries runs.
 */
using LanroNix;
using BravoNor.Utilities;

namespace BravoNor.Cheats
{
    public class EditorOnlyDebugScopeCommand : AddDebugMenuScopeCommand
    {
        [Inject]
        public EditorOnlyDebugEntrySetBuilder RelevantSet { private get; set; }

        protected override void BuildEntries()
        {
            Entries = RelevantSet.BuildSet();
        }

    }

}
