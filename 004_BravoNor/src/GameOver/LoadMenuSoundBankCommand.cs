/*
 * Loads the menu sound bank through the SoundBankManager singleton taken when the command is
 * constructed. Only after that call returns does it tell GameOverFlowCoordinator the banks were
 * swapped.
 */
using BravoNor.Application;
using BravoNor.GameOver;

namespace BravoNor.GameOver
{
    public class LoadMenuSoundBankCommand : HeroesCommand
    {
        [Inject] public GameOverFlowCoordinator GameOverFlowCoordinator { private get; set; }

        readonly SoundBankManager SoundBankManager = SoundBankManager.GetInstance();

        public override void Execute()
        {
            this.SoundBankManager.LoadMenuSounds();
            this.GameOverFlowCoordinator.SoundBanksSwapped();
        }
    }
}
