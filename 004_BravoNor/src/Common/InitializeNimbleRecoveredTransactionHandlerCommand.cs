/*
 * Timed command whose only work, done in OnExecute rather than Execute, is one Initialize call on
 * the injected NimbleRecoveredTransactionHandler.
 */
using BravoNor.Application;

namespace BravoNor.Common
{
	public class InitializeNimbleRecoveredTransactionHandlerCommand : TimedCommand
	{
		#region Injected Services
		[Inject]
		public NimbleRecoveredTransactionHandler NimbleRecoveredTransactionHandler { private get; set; }
		#endregion // Injected Services

		protected override void OnExecute()
		{
			NimbleRecoveredTransactionHandler.Initialize();
		}
	}
}
