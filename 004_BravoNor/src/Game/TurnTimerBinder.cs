/*
 * Wires the turn timer feature into the context. The factory, stack, time provider and two signals
 * are singletons, so every injection point shares them. Timer views get the mediator, and each
 * phase's timer-complete signal runs its own handling command.
 */
using BravoNor.Application;

namespace BravoNor.Game
{
	public class TurnTimerBinder : MvcsContextBinder
	{
		public override void BindInjections(strange.extensions.injector.api.IInjectionBinder injectionBinder)
		{
			// One shared stack means pushes and pops from any command affect the same set of
			// timers.
			injectionBinder.Bind<TurnTimerFactory>().ToSingleton();
			injectionBinder.Bind<TurnTimerStack>().ToSingleton();
			injectionBinder.Bind<TurnTimeProvider>().ToSingleton();
			injectionBinder.Bind<TurnTimerStartedSignal>().ToSingleton();
			injectionBinder.Bind<TurnForcedToEndSignal>().ToSingleton();
		}

		public override void BindMediators(strange.extensions.mediation.api.IMediationBinder mediationBinder)
		{
			mediationBinder.Bind<TurnTimerViewController>().To<TurnTimerViewMediator>();
		}

		public override void BindCommands(strange.extensions.command.api.ICommandBinder commandBinder)
		{
			commandBinder.Bind<MainPhaseTurnTimerCompleteSignal>().To<HandleMainPhaseTurnTimerCompleteCommand>();
			commandBinder.Bind<InterruptPhaseTurnTimerCompleteSignal>().To<HandleInterruptPhaseTurnTimerCompleteCommand>();
			commandBinder.Bind<MulliganPhaseTurnTimerCompleteSignal>().To<HandleMulliganPhaseTurnTimerCompleteCommand>();
		}
	}
}
