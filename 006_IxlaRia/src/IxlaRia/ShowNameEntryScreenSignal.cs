/*
 * Declares a signal carrying a ShowNameEntryScreenResponse and a command that gives that response
 * to NameEntryController before showing the view, so the callbacks are in place first.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
	public class ShowNameEntryScreenSignal : strange.extensions.signal.impl.Signal<ShowNameEntryScreenResponse>
	{

	}

	public class ShowNameEntryScreenCommand : Command
	{
		[Inject]
		public NameEntryController Controller { get; set; }
		[Inject]
		public ShowNameEntryScreenResponse Response { get; set; }


		public override void Execute()
		{
			this.Controller.SetNameEntryResponseCallbacks(this.Response);
			this.Controller.ShowNameEntryView();
		}
	}

}
