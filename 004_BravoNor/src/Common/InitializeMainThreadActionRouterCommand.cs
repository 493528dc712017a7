/*
 * Command that calls Initialize on the injected IActionRouter; for MainThreadActionRouter this
 * starts the coroutine that runs queued actions.
 */
using BravoNor.Application;
using BravoNor.Engine.Utilities;

namespace BravoNor.Common
{
	public class InitializeMainThreadActionRouterCommand : HeroesCommand
	{
		#region Injected Services
		[Inject]
		public IActionRouter MainThreadActionRouter { private get; set; }
		#endregion // Injected Services

		public override void Execute()
		{
			MainThreadActionRouter.Initialize();
		}
	}
}
