/*
 * Registers the friends feature with the StrangeIoC context: shared signal instances,
 * view-to-mediator pairs, and signal-to-command routes. Signals bound ToSingleton in
 * BindInjections give every injectee the same instance. A dispatch from one class therefore
 * reaches listeners added in another. Signals bound in BindCommands create a fresh command on each
 * dispatch, and the signal's payload is injected into that command by type.
 */
using Carrot;
using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;

namespace IxlaRia
{
    public class FriendBinder : BinderHelper
    {
        /// <summary>
        /// Several of these signals are also routed to commands below. An instance injected
        /// elsewhere, such as the OnFriendInviteReceivedSignal dispatched by FriendsMenuController,
        /// therefore also triggers its command.
        /// </summary>
        public override void BindInjections(IInjectionBinder injectionBinder)
        {
            // Inbound Invitation
			injectionBinder.Bind<OnFriendInviteReceivedSignal>().ToSingleton();
			injectionBinder.Bind<AcceptFriendInviteSignal>().ToSingleton();
			injectionBinder.Bind<DeclineFriendInviteSignal>().ToSingleton();
			
			//Status
			injectionBinder.Bind<AttemptRemoveFriendIfOnlineSignal>().ToSingleton();
        }

        /// <summary>
        /// Each pairing makes StrangeIoC create the mediator when the view registers and inject
        /// that view into it, as AddFriendMediator relies on with its View property.
        /// </summary>
        public override void BindMediators(IMediationBinder mediationBinder)
        {
            mediationBinder.Bind<FriendsMenuHeaderView>().To<FriendsMenuHeaderMediator>();
            mediationBinder.Bind<AddFriendView>().To<AddFriendMediator>();
            mediationBinder.Bind<LoginUpsellView>().To<LoginUpsellMediator>();
            mediationBinder.Bind<RemoveFriendView>().To<RemoveFriendMediator>();
            mediationBinder.Bind<FriendEntryView>().To<FriendEntryMediator>();
            mediationBinder.Bind<FriendInvitationEntryView>().To<FriendInvitationEntryMediator>();
            mediationBinder.Bind<PlayerChatView>().To<PlayerChatMediator>();
            mediationBinder.Bind<PlayerProfileView>().To<PlayerProfileMediator>();
            mediationBinder.Bind<FriendsMenuView>().To<FriendsMenuMediator>();
        }
        
        /// <summary>
        /// Each dispatch of the left-hand signal runs a new instance of the right-hand command,
        /// with the signal's payload available for injection.
        /// </summary>
        public override void BindCommands(ICommandBinder commandBinder)
        {
            commandBinder.Bind<FriendScreenShowSignal>().To<FriendScreenShowCommand>();
            commandBinder.Bind<FriendScreenHideSignal>().To<FriendScreenHideCommand>();
            commandBinder.Bind<FriendScreenToggleSignal>().To<FriendScreenToggleCommand>();
            
            // This signal only opens the screen; AddFriendMediator sends the actual request.
            commandBinder.Bind<AddFriendSignal>().To<ShowAddFriendCommand>();

            // Confirmation and removal are separate steps: ShowRemoveFriendCommand opens the
            // popup, and RemoveFriendCommand asks the wrapper to delete the friend.
            commandBinder.Bind<ShowRemoveFriendSignal>().To<ShowRemoveFriendCommand>();
            commandBinder.Bind<RemoveFriendSignal>().To<RemoveFriendCommand>();
            
            // Invitation
			commandBinder.Bind<FetchInboundInvitationsSignal>().To<FetchFriendInboundInvitesCommand>();
			commandBinder.Bind<OnFriendInviteReceivedSignal>().To<FriendInviteReceivedCommand>();
			commandBinder.Bind<OnFriendAcceptedInviteSignal>().To<FriendHasAcceptedInviteCommand>();
			commandBinder.Bind<AcceptFriendInviteSignal>().To<AcceptFriendInviteCommand>();
			commandBinder.Bind<DeclineFriendInviteSignal>().To<DeclineFriendInviteCommand>();
			
			//Status
			commandBinder.Bind<OnFriendPresenceUpdatedSignal>().To<FriendPresenceUpdatedCommand>();
			commandBinder.Bind<OnFriendPresenceReceivedSignal>().To<FriendPresenceReceivedCommand>();

			//Cheats
			commandBinder.Bind<FriendScreenCheatAddEntrySignal>().To<FriendScreenAddCheatEntriesCommand>();
        }
    }
}
