/*
 * Logs out of Facebook through the Nimble wrapper and reports Success immediately, without
 * checking any result.
 */
using Carrot;
using SimpleJSON;
using IxlaRia;
using strange.extensions.command.impl;
using UnityEngine;

namespace NimbleCommands
{
	public class NimbleCommand_Facebook_Logout : NimbleCommand
	{		
		public NimbleCommand_Facebook_Logout() {}

		override protected void StartCommand ()
		{
			Logout();
		}
	
		public void Logout() {
			IxlaRiaLog.Log("=> Attempting to log out of FB");          
			NimbleFacebook.Logout();
			status = CommandStatus.Success;
			OnDone();
		}
	}
}
