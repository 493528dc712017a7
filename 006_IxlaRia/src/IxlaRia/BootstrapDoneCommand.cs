/*
 * Finishes the bootstrap once friend notifications connect. It clears the controller's connecting
 * flag, starts fetching inbound invites and friends, announces the player as online, pushes the
 * current Facebook state to the wrapper and caches the player identity.
 */
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.mediation.api;
using strange.extensions.signal.impl;
using UnityEngine;

namespace IxlaRia
{
    public class BootstrapDoneCommand : Command
    {
		public BootstrapDoneCommand() 
		{
		}

		[Inject]
		public FetchInboundFriendInvitesSignal FetchInboundInvites
		{
			get;
			set;
		}

		[Inject]
		public FetchFriendsAndSubscribeToPresenceSignal FetchFriendsWithPresenceSignal
		{
			get;
			set;
		}

		[Inject]
		public FetchFacebookUserInfoSignal FetchFacebookUserInfo
		{
			get;
			set;
		}

		[Inject]
		public FetchFacebookFriendsInfoSignal FetchFacebookFriendsInfo
		{
			get;
			set;
		}

		[Inject]
		public BroadcastPlayerPresenceStatusSignal BroadcastPresenceSignal
		{
			get;
			set;
		}

		[Inject]
		public BootstrapController Controller
		{
			get;
			set;
		}

		[Inject]
		public CachePlayerIdentitySignal CachePlayerIdentitySignal
		{
			get;
			set;
		}

        //  This command is executed whenever the bootstrap process is completed. 
        public override void Execute()
		{
            // Cleared first, so IsConnectionInProgress already reads false for anything the
            // following signals trigger.
            Controller.OnBootstrapFlowComplete();

 			FetchInboundInvites.Dispatch();
			FetchFriendsWithPresenceSignal.Dispatch();
			BroadcastPresenceSignal.Dispatch(UserPresenceStandardStatusID.Online);
            // Reads the state from the wrapper's NimbleFacebook and hands it back to the wrapper's
            // own handler.
            IxlaRiaWrapper.Instance.HandleFBStateChange(IxlaRiaWrapper.Instance.NimbleFacebook.GetState());

			CachePlayerIdentitySignal.Dispatch();
		}
    }
}
