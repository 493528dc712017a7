using BravoNor.Application;

namespace BravoNor.Identity
{
    /// <summary>
    /// Loads the signed-in player's user data (or creates it for a new player) at launch.
    /// </summary>
    public class InitializePlayerDataCommand : TimedCommand
    {
        [Inject]
        public UserService UserService { private get; set; }

        protected override void OnExecute()
        {
            UserService.LoadUser();
        }
    }
}
