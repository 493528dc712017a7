/*
 * Connects to Nimble anonymously with the game's anonymous secret and completes synchronously with
 * Success or NotConnected. A persona conflict reported through the registered handler is wrapped,
 * stored on IxlaRiaWrapper and broadcast as PersonaConflictSignal.
 */
using Carrot;
using SimpleJSON;
using IxlaRia;
using strange.extensions.command.impl;
using UnityEngine;

namespace NimbleCommands
{
	public class NimbleCommand_ConnectAnonymous : NimbleCommand
	{
		public NimbleCommand_ConnectAnonymous() {}

		override protected void StartCommand ()
		{
			ConnectAnonymous();
		}

		private void ConnectAnonymous()
		{

			string anonymousSecret = NimbleGameConfig.GetAnonymousSecret();
			NimbleBridge_Error error = null;
						
			error = NimbleNexus.Initialize(anonymousSecret, HandlePersonaConflict);
			// Runs after Initialize whatever the outcome, so connect setup happens even when an
			// error is returned.
			IxlaRiaWrapper.Instance.OnConnectSetup();
			
			// A non-null error object may still represent no error; IsNull tells the two apart.
			if (error != null && !error.IsNull())
			{
				IxlaRiaLog.LogError("=> Nimble Initialize Error: " + NimbleNexusUtilities.BridgeErrorToString(error));
				SetStatus(NimbleCommandStatus.Fail_NotConnected);
			}
			else
			{
				IxlaRiaLog.Log("=> Nimble Anonymous Connected");
				SetStatus(CommandStatus.Success);
			}
			OnDone();
		}

		private void HandlePersonaConflict(NimbleBridge_NexusPersonaConflictResolver resolver)
		{
			IxlaRiaLog.LogError("=> Nimble Persona Conflict");
			PersonaConflictResolverWrapper wrapper =  new PersonaConflictResolverWrapper(resolver);
			IxlaRiaWrapper.Instance.PersonaConflict = wrapper;
			IxlaRiaWrapper.Instance.ixlaRiaInterface.DispatchSignalWithValue<PersonaConflictSignal, PersonaConflictResolverWrapper>(wrapper);
		}
	}
}
