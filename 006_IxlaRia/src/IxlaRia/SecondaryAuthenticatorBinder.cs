using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;

namespace IxlaRia
{
	/// <summary>
	/// The authenticator next to the anonymous identity: Game Center's bindings, and the signals
	/// telling the app how a login to it went.
	/// </summary>
	public class SecondaryAuthenticatorBinder : BinderHelper
	{
		private readonly GameCenterBinder GameCenterBinder = new GameCenterBinder();

		public override void BindInjections(IInjectionBinder injectionBinder)
		{
			GameCenterBinder.BindInjections(injectionBinder);
			injectionBinder.Bind<StartedLoginToSecondaryAuthenticatorSignal>().ToSingleton();
			injectionBinder.Bind<LoginToSecondaryAuthenticatorSuccessfulSignal>().ToSingleton();
			injectionBinder.Bind<LoginToSecondaryAuthenticatorFailedSignal>().ToSingleton();
		}

		public override void BindMediators(IMediationBinder mediationBinder)
		{
			GameCenterBinder.BindMediators(mediationBinder);
		}

		public override void BindCommands(ICommandBinder commandBinder)
		{
			GameCenterBinder.BindCommands(commandBinder);
		}
	}
}
