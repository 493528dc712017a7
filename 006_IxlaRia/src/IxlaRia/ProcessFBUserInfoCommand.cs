/*
 * Sends the player's Facebook id as a telemetry event argument, passing the value from
 * IxlaRiaUser.PlayerFBId without checking it.
 */
using System.Collections.Generic;
using strange.extensions.command.impl;

namespace IxlaRia
{
    public class ProcessFBUserInfoCommand : Command
    {
        private const string FbID = "FBID";
        
        [Inject] 
        public SendIxlaRiaTelemetrySignal SendIxlaRiaTelemetrySignal { private get; set; }    
        
        [Inject]
        public IxlaRiaUser IxlaRiaUser { private get; set; }
        
        public override void Execute()
        {
            var eventArguments = new Dictionary<string, string>
            {
                {FbID, IxlaRiaUser.PlayerFBId}
            };
            
            SendIxlaRiaTelemetrySignal.Dispatch(GlobalTelemetryValues.TELEMETRY_USER_FBID, eventArguments);
        } 
    }
}
