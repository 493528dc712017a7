/*
 * Command that pops the top screen only when it is named OutOfCurrencyStore; any other top screen
 * is left in place.
 */
using BravoNor.Common;
using BravoNor.Application;

namespace BravoNor.Store
{	
	public class HideGemStoreCommand : BravoNor.Application.HeroesCommand
	{
		[Inject] public ScreenLoader ScreenLoader { private get; set; }
		
		public override void Execute ()
		{
			string topScreenName = ScreenLoader.GetTopScreen().Name;
			if ("OutOfCurrencyStore" == topScreenName) {
				ScreenLoader.PopScreen();
			}
		}
	}
}
