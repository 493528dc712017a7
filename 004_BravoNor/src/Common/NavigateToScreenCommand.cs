/*
 * Command that maps the injected NavigationType to a headquarters signal: PlantHq dispatches the
 * plant signal and ZombieHq the zombie one.
 */
using strange.extensions.injector.api;
using BravoNor.Application;

namespace BravoNor.Common
{
	public class NavigateToScreenCommand : HeroesCommand
	{
		#region Injected Services
		[Inject]
		public NavigationType Destination { private get; set; }

		[Inject]
		public ShowPlantHeadQuartersSignal ShowPlantHeadQuartersSignal { private get; set; }

		[Inject]
		public ShowZombieHeadQuartersSignal ShowZombieHeadQuartersSignal { private get; set; }
		#endregion // Injected Services

		public override void Execute()
		{
			// Any other destination value matches no case, so the command does nothing.
			switch( Destination )
			{
				case NavigationType.PlantHq:
					ShowPlantHeadQuartersSignal.Dispatch();
					break;

				case NavigationType.ZombieHq:
					ShowZombieHeadQuartersSignal.Dispatch();
					break;
			}
		}
	}
}
