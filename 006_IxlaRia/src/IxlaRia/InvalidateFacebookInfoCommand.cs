/*
 * Declares three parameterless signals and a command that clears the Facebook data held through
 * IxlaRiaUser. The persona-to-name map gets a fresh empty dictionary, and the player's Facebook
 * name and picture URL become empty strings.
 */
using UnityEngine;
using NimbleCommands;
using Carrot;
using System.Collections.Generic;

namespace IxlaRia
{
    public class FetchFacebookUserInfoSucceededSignal : strange.extensions.signal.impl.Signal { }
    public class FetchFacebookUserInfoSignal : strange.extensions.signal.impl.Signal { }
    public class InvalidateFacebookInfoSignal : strange.extensions.signal.impl.Signal { }

    public class InvalidateFacebookInfoCommand : strange.extensions.command.impl.Command
    {
        [Inject]
        public IxlaRiaUser IxlaRiaUser { get; set; }

        public override void Execute()
        {
            IxlaRiaUser.StaticPersonaIDToFBNameMap = new Dictionary<string, string>();
            IxlaRiaUser.StaticPlayerFBName = string.Empty;
            IxlaRiaUser.StaticPlayerFBPicUrl = string.Empty;
        }
    }
}
