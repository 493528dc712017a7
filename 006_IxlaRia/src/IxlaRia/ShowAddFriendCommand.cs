/*
 * Loads the add-friend screen prefab; AddFriendMediator then attaches to its view and sends the
 * request.
 */
using Carrot;
using strange.extensions.command.impl;

namespace IxlaRia
{
    public class ShowAddFriendCommand : strange.extensions.command.impl.Command
    {
        [Inject]
        public IScreenLoader ScreenLoader { get; set; }

        public override void Execute()
        {
            ScreenLoader.LoadScreenView<AddFriendView>(GlobalValues.ADD_FRIEND_PREFAB);
        }
    }
}
