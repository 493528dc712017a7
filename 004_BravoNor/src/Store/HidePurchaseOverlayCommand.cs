/*
 * Command that pops the top screen only when it is named PurchaseOverlay; any other top screen is
 * left in place.
 */
using BravoNor.Common;
using BravoNor.Application;

namespace BravoNor.Store
{	
	public class HidePurchaseOverlayCommand : BravoNor.Application.HeroesCommand
	{
		[Inject] public ScreenLoader ScreenLoader { private get; set; }
		
		public override void Execute ()
		{
			string topScreenName = ScreenLoader.GetTopScreen().Name;
			if ("PurchaseOverlay" == topScreenName) {
				ScreenLoader.PopScreen();
			}
		}
	}
}
