using BravoNor.Application;

namespace BravoNor.Utilities
{
    /// <summary>
    /// Farms feature toggles, packages them into debug menu entries and signals the "AddDebugEntriesSignal", so that
    /// these can be processed by a hypothetical debug menu visualization handler
    /// </summary>
    public class FeatureToggleDebugScopeCommand : AddDebugMenuScopeCommand
    {
        [Inject]
        public FeatureTogglesInterface Toggles { private get; set; }

        protected override void BuildEntries()
        {
            // May set null before toggles load; the base class still dispatches it.
            Entries = Toggles.BuildCheatList(); ;
        }
    }
}
