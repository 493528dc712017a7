/*
 * Requests a Facebook login with the user_friends permission and completes in the callback. On
 * error the command fails; on success it marks the wrapper logged in, connects Nimble with the
 * access token and succeeds.
 */
using Carrot;
using SimpleJSON;
using IxlaRia;
using strange.extensions.command.impl;
using UnityEngine;

namespace NimbleCommands
{
	public class NimbleCommand_Facebook_Login : NimbleCommand
	{
		public NimbleCommand_Facebook_Login() {}
		
		override protected void StartCommand ()
		{
			Login();
		}

		public void Login() {
			IxlaRiaLog.Log("=> Attempting to log in to FB");          
			string[] permissions = new string[] {"user_friends"};
			NimbleFacebook.Login(permissions, FBLoginRequestCallback);
		}
		
		private void FBLoginRequestCallback (JSONNode data, NimbleBridge_Error error) {
			
			// Both a null error and one whose IsNull is true count as success.
			if (error != null && !error.IsNull()) {           
				IxlaRiaLog.LogError("=> Error logging into Facebook: " + error.GetReason() + ", Code: "+error.GetCode());
				status = CommandStatus.Fail;
				OnDone();
			} else {                
				IxlaRiaLog.Log("=> Successfully logged into Facebook");
				NimbleFacebookWrapper.isLoggedIn = true;
				NimbleFacebook.ConnectToFB(NimbleFacebook.GetAccessToken());

				status = CommandStatus.Success;
				OnDone();
			}
		}	    
	}
}
