/*
 * Sets the debug menu scope's Entries to a new Social entry set from the injected builder.
 */
using BravoNor.Utilities;

namespace BravoNor.Identity
{
	public class SocialDebugScopeCommand : AddDebugMenuScopeCommand
	{
		[Inject]
		public SocialDebugEntrySetBuilder RelevantSet { private get;  set; }
		protected override void BuildEntries()
		{
			Entries = RelevantSet.BuildSet();
		}
	}
}
