/*
 * Starts two Facebook fetches by dispatching the user-info signal and then the friends-info
 * signal, one after the other.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{ 
    public class StartFetchFacebookInfoCommand : Command
    {
        [Inject]
        public FetchFacebookUserInfoSignal FetchFacebookUserInfo { get; set; }
        
        [Inject]
        public FetchFacebookFriendsInfoSignal FetchFacebookFriendsInfo { get; set; }
        
        public override void Execute()   
        {
            FetchFacebookUserInfo.Dispatch();
            FetchFacebookFriendsInfo.Dispatch();
        }
    }
}
