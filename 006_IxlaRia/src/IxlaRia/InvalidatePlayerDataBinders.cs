using strange.extensions.command.api;

namespace IxlaRia
{
	/// <summary>
	/// When a conflict is settled by changing to another identity, the Facebook and Game Center
	/// information cached for the old one is dropped.
	/// </summary>
	public class InvalidatePlayerDataBinders : BinderHelper
	{
		public override void BindCommands(ICommandBinder commandBinder)
		{
			commandBinder.Bind<ConflictResolveWithIdentityChangeSignal>()
				.To<InvalidateFacebookInfoCommand>()
				.To<InvalidateGameCenterInfoCommand>();
		}
	}
}
