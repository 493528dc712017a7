/*
 * Reports the number of known Facebook friends as a telemetry event with a single string argument.
 */
using System.Collections.Generic;
using strange.extensions.command.impl;

namespace IxlaRia
{
    public class ProcessFBFriendsInfoCommand : Command
    {
        private const string FbFriends = "FBFriends";

        [Inject] 
        public SendIxlaRiaTelemetrySignal SendIxlaRiaTelemetrySignal { private get; set; }    
        
        [Inject]
        public IxlaRiaUser IxlaRiaUser { private get; set; }

        public override void Execute()
        {
            // A null map counts as 0; a map with 5 entries is sent as "5".
            var numberOfFriends = IxlaRiaUser.PersonaIDToFBNameMap != null ? IxlaRiaUser.PersonaIDToFBNameMap.Count : 0;
            
            var eventArguments = new Dictionary<string, string>
            {
                {FbFriends, numberOfFriends.ToString()}
            };
            
            SendIxlaRiaTelemetrySignal.Dispatch(GlobalTelemetryValues.TELEMETRY_USER_FB_FRIENDS, eventArguments);
        }
    }
}
