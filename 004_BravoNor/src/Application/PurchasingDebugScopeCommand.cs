/*
 * Gives the debug menu scope its entries by asking the injected purchasing builder for a freshly
 * built list.
 */
using BravoNor.Utilities;
using strange.extensions.injector;

namespace BravoNor.Application
{
	public class PurchasingDebugScopeCommand : AddDebugMenuScopeCommand
	{
		[Inject] public PurchasingDebugEntrySetBuilder RelevantSet { private get; set; }

		protected override void BuildEntries()
		{
			Entries = RelevantSet.BuildSet();
		}
	}
}
