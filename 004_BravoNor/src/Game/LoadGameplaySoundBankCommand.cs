/*
 * Asks the singleton sound bank manager, fetched when the command is created, to load the gameplay
 * sounds.
 */
using BravoNor.Application;

namespace BravoNor.Game
{
	public class LoadGameplaySoundBankCommand : TimedCommand
	{
		private readonly SoundBankManager SoundBankManager = SoundBankManager.GetInstance ();

		protected override void OnExecute()
		{
			SoundBankManager.LoadGameplaySounds();
		}
	}
}
