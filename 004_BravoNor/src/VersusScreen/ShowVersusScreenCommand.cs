/*
 * Hides the top HUD and then starts the versus-screen animation, dispatching both signals in that
 * order on every run.
 */
using BravoNor.Application;

namespace BravoNor.VersusScreen
{
	public class ShowVersusScreenCommand : HeroesCommand
	{
		[Inject]
		public Common.StartVersusScreenAnimationSignal StartAnimationSignal { private get; set; }

		[Inject]
		public UI.ApplyTopHudConfigSignal ApplyTopHudConfigSignal { private get; set; }

		public override void Execute()
		{
			ApplyTopHudConfigSignal.Dispatch(UI.TopHudConfig.HiddenConfig);

			StartAnimationSignal.Dispatch();
		}
	}
}
