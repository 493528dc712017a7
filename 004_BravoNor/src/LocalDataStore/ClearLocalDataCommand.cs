/*
 * Replaces the local data with a new instance and writes it out through the injected provider.
 */
using BravoNor.Application;

namespace BravoNor.LocalDataStore
{
	public class ClearLocalDataCommand : HeroesCommand
	{
		[Inject]
		public LocalDataProvider LocalDataProvider { private get; set; }
		
		public override void Execute()
		{
			LocalDataProvider.ResetAndPersistLocalData ();
        }
	}
}
