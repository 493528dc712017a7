/*
 * ShowPersonaNameSelectorSignal carries a Signal. The command receives it by injection and
 * dispatches it when SocialService invokes the callback passed to ShowPersonaNameSelector.
 */
using BravoNor.Application;
using strange.extensions.signal.impl;

namespace BravoNor.Social
{
	public class ShowPersonaNameSelectorSignal : Signal<Signal>
	{}

	public class ShowPersonaNameSelectorCommand : HeroesCommand
	{
		[Inject]
		public SocialService SocialService { private get; set; }

		[Inject]
		public Signal PersonaNameValidSignal { private get; set; }

		public override void Execute()
		{
			this.SocialService.ShowPersonaNameSelector(PersonaNameSet);
		}

		private void PersonaNameSet()
		{
			PersonaNameValidSignal.Dispatch();
		}
	}
}
