/*
 * Follows the same pattern as the friends-info command, but for the player's own Facebook info. It
 * retains itself, requests user info through the wrapper, and dispatches
 * FetchFacebookUserInfoSucceededSignal only on success.
 */
using Carrot;
using strange.extensions.command.impl;

namespace IxlaRia
{
    public class FetchFacebookUserInfoCommand : strange.extensions.command.impl.Command
    {
        public FetchFacebookUserInfoCommand()
        {
        }
        
        [Inject]
        public FetchFacebookUserInfoSucceededSignal FetchFacebookUserInfoSucceeded { get; set; }
        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

        public override void Execute()
        {            
            if (IxlaRiaWrapper.IsFacebookLoggedIn())
            {
                Retain();
                IxlaRiaWrapper.RequestFacebookUserInfo(FacebookUserInfoFetchedCallback);
            }
        }

        public void FacebookUserInfoFetchedCallback(Carrot.Command command)
        {
            if (command.IsSuccess)
            {
                FetchFacebookUserInfoSucceeded.Dispatch();
            }
            // Released on both outcomes. When not logged in, Execute neither retains nor requests.
            Release();
        }
    }
}
