/*
 * Opens the remove-friend confirmation popup and hands it the record of the friend to remove.
 */
using Carrot;
using strange.extensions.command.impl;

namespace IxlaRia
{
    public class ShowRemoveFriendCommand : strange.extensions.command.impl.Command
    {
        [Inject]
        public IScreenLoader ScreenLoader { get; set; }

        [Inject]
        public FriendRecord FriendRecord { get; set; }

        public override void Execute()
        {
            RemoveFriendView confirmationPopup = ScreenLoader.LoadScreenView<RemoveFriendView>(GlobalValues.DELETE_FRIEND_PREFAB);
            // A popup that failed to load is skipped; otherwise the injected record is stored on
            // it for the confirmation.
            if (confirmationPopup != null)
            {
                confirmationPopup.FriendRecord = FriendRecord;
            }
        }
    }
}
