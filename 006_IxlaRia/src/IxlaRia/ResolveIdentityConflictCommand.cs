using strange.extensions.command.impl;

namespace IxlaRia
{
	/// <summary>
	/// Settles the SDK's persona conflict on the persona the player kept.
	/// </summary>
	public class ResolveIdentityConflictCommand : Command
	{
		[Inject]
		public string PersonaId { get; set; }

		[Inject]
		public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

		public override void Execute()
		{
			PersonaConflictResolverWrapper conflict = IxlaRiaWrapper.PersonaConflict;
			if (conflict != null)
			{
				IxlaRiaWrapper.PersonaConflict = null;
				conflict.ResolveConflict(PersonaId);
			}
		}
	}
}
