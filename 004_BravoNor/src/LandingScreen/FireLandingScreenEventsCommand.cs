/*
 * Each run starts the next landing-screen event queued in the shared event manager.
 */
using BravoNor.Application;

namespace BravoNor.LandingScreen
{
	public class FireLandingScreenEventsCommand : HeroesCommand
	{
		[Inject]
		public LandingScreenEventManager LandingScreenEventManager { private get; set; }
		
		public override void Execute ()
		{
			LandingScreenEventManager.FireNextEvent();
		}
	}
}
