/*
 * Asks the Nexus service for personas matching an opponent display name. When the asynchronous
 * callback reports at least one persona and no error, it raises
 * OpponentDisplayNameValidatedSignal.
 */
using BravoNor.Engine;
using BravoNor.Identity;
using strange.extensions.signal.impl;

namespace BravoNor.VersusScreen
{
	public class OpponentDisplayNameValidatedSignal : Signal
	{
		public OpponentDisplayNameValidatedSignal() : base()
		{
		}
	}

	public class VersusScreenNameValidator
	{
		[Inject]
		public NimbleNexus NimbleNexus { private get; set; }

		[Inject]
		public OpponentDisplayNameValidatedSignal OpponentDisplayNameValidatedSignal { private get; set; }

		public void ValidateOpponentName(string displayName)
		{
			NimbleNexus.GetPersonaForDisplayName(displayName, new NimbleBridge_NexusService.PersonaListCallback(HandleOpponentNameValidateResponse));
		}

		private void HandleOpponentNameValidateResponse(NimbleBridge_NexusPersona[] personas, NimbleBridge_Error error)
		{
            // A lookup that is empty or failed dispatches nothing. The error counts as absent when
            // it is null or its IsNull() reports true.
            if (personas.Length > 0)
            {
                if((null == error) || (error.IsNull()))
                {
                    OpponentDisplayNameValidatedSignal.Dispatch();
                }
            }                
		}
	}
}
