using System;
using Newtonsoft.Json;
using BravoNor.Core.Utilities;

namespace BravoNor.AutomationServer
{
    /// <summary>
    /// The cheat command object sent from the server to the game
    /// </summary>
    public class AutomationCheatRequest : AutomationRequest
    {
        /// <summary>
        ///     The command for the request.
        /// </summary>
        public AutomationCheatCommandType Command { get; set; }

        /// <summary>
        ///     The type of test request to simulate.
        /// </summary>
        public AutomationRequestType Type { get; set; }
        
        /// <summary>
        /// Optional free-form argument for the command; its meaning depends on Command.
        /// </summary>
        public String Parameter { get; set; }
        
        /// <summary>
        ///     Get request type function
        /// </summary>
        /// <returns> Request type </returns>
        public AutomationRequestType GetRequestType()
        {
            return Type;
        }
    }
}
