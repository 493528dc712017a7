/*
 * Debug-menu scope command whose entries are the logging set built by the injected
 * LoggingDebugEntrySetBuilder.
 */
using BravoNor.Utilities;

namespace BravoNor.Common
{
	public class LoggingDebugScopeCommand : AddDebugMenuScopeCommand
	{
		#region Injected Services
		[Inject]
		public LoggingDebugEntrySetBuilder RelevantSet { private get; set; }
		#endregion // Injected Services

		protected override void BuildEntries()
		{
			Entries = RelevantSet.BuildSet();
		}
	}
}
