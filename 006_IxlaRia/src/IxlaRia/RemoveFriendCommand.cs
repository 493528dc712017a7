/*
 * Asks the wrapper to delete the injected friend by persona id, passing true and no completion
 * callback.
 */
using Carrot;
using strange.extensions.command.impl;

namespace IxlaRia
{
    public class RemoveFriendCommand : strange.extensions.command.impl.Command
    {
        [Inject]
        public FriendRecord FriendRecord { get; set; }
        
        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { get; set; }
        
		public override void Execute()
        {
            IxlaRiaWrapper.DeleteFriend(FriendRecord.PersonaId, true, null);
        }
    }
}
