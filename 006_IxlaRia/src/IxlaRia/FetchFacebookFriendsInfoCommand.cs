/*
 * Requests Facebook friends info through the wrapper when a Facebook login is present. It
 * dispatches FetchFacebookFriendsInfoSucceededSignal once the asynchronous callback reports
 * success.
 */
using UnityEngine;
using NimbleCommands;
using Carrot;

namespace IxlaRia
{
    public class FetchFacebookFriendsInfoSucceededSignal : strange.extensions.signal.impl.Signal { }
    public class FetchFacebookFriendsInfoSignal : strange.extensions.signal.impl.Signal { }

    public class FetchFacebookFriendsInfoCommand : strange.extensions.command.impl.Command
    {
        [Inject]
        public FetchFacebookFriendsInfoSucceededSignal FetchFacebookFriendsInfoSucceeded { get; set; }

        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

        public override void Execute()
        {
            if (this.IxlaRiaWrapper.IsFacebookLoggedIn())
            {
                // Retain keeps the command alive past Execute so the callback can run. It is
                // retained only when a request is made, so the command ends at once when not
                // logged in.
                this.Retain();
                this.IxlaRiaWrapper.RequestFacebookFriendsInfo(FacebookFriendsInfoFetchedCallback);
            }
        }

        public void FacebookFriendsInfoFetchedCallback(Command command)
        {
            if (command.IsSuccess)
            {
                this.FetchFacebookFriendsInfoSucceeded.Dispatch();
            }
            // Release runs on both success and failure, which ends the retained command.
            this.Release();
        }
    }
}
