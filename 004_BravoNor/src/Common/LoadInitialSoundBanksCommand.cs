using BravoNor.Application;

namespace BravoNor.Common
{
    /// <summary>
    /// Loads the sound banks every screen needs (the init bank, the global banks and the menu
    /// sounds).
    /// </summary>
    public class LoadInitialSoundBanksCommand : HeroesCommand
    {
        public override void Execute()
        {
            SoundBankManager.GetInstance().LoadInitialSoundBanks();
        }
    }
}
