/*
 * Records that the player clicked a rate-us Draper ad by setting a local-data flag and persisting
 * it.
 */
using BravoNor.Application;
using BravoNor.LocalDataStore;

namespace BravoNor.Draper
{
	public class RateUsAdClickedCommand : HeroesCommand
	{
		[Inject] public LocalDataProvider LocalDataProvider { private get; set; }

		public override void Execute()
		{
			LocalDataProvider.GetLocalData().ClickedOnRateUsDraperAd = true;
			LocalDataProvider.PersistLocalData();
		}
	}
}
