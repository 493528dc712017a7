/*
 * Fills the inherited Entries with the PVP debug set. It passes the command's own injectionBinder
 * so the builder can resolve instances.
 */
using BravoNor.Utilities;

namespace BravoNor.PVP
{
	public class PvpDebugScopeCommand : AddDebugMenuScopeCommand
	{
		[Inject] public PvpDebugEntrySetBuilder RelevantSet { private get; set; }

		protected override void BuildEntries()
		{
			Entries = RelevantSet.BuildSetWithInjectionBinder(injectionBinder);
		}
	}
}
