using strange.extensions.command.impl;

namespace IxlaRia
{
	/// <summary>
	/// Keeps the signed-in persona's id and display name in the player's record.
	/// </summary>
	public class CachePlayerIdentityCommand : Command
	{
		[Inject]
		public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

		[Inject]
		public IxlaRiaUser IxlaRiaUser { get; set; }

		public override void Execute()
		{
			if (IxlaRiaWrapper.IsPersonaAvailable())
			{
				NimbleBridge_NexusPersona persona = IxlaRiaWrapper.NimbleNexus.GetPersona();
				IxlaRiaUser.PersonaID = persona.personaId;
				IxlaRiaUser.DisplayName = persona.displayName;
			}
		}
	}
}
