/*
 * Supplies the game's debug menu entries by taking the list built by the injected
 * GameDebugEntrySetBuilder.
 */
namespace BravoNor.Utilities
{
    public class AddGameDebugScopeCommand : AddDebugMenuScopeCommand
    {
        [Inject]
        public GameDebugEntrySetBuilder RelevantSet { private get; set; }

        protected override void BuildEntries()
        {
            Entries = RelevantSet.BuildSet();
        }
    }
}
