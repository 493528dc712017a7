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

		public override void Execute()
		{
			PersonaConflictResolverWrapper conflict = IxlaRiaWrapper.Instance.PersonaConflict;
			if (conflict != null)
			{
				IxlaRiaWrapper.Instance.PersonaConflict = null;
				conflict.ResolveConflict(PersonaId);
			}
		}
	}
}
