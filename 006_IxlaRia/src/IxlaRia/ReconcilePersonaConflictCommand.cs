using strange.extensions.command.impl;

namespace IxlaRia
{
	/// <summary>
	/// Starts the identity reconciliation flow for the personas of the conflict the SDK reported
	/// (none when it reported none).
	/// </summary>
	public class ReconcilePersonaConflictCommand : Command
	{
		[Inject]
		public IdentityReconciliationController Controller { get; set; }

		public override void Execute()
		{
			PersonaConflictResolverWrapper conflict = IxlaRiaWrapper.Instance.PersonaConflict;
			Controller.InitiateIdentityReconciliationFlow(conflict != null ? conflict.GetConflictedPersonaIds() : new string[0]);
		}
	}
}
