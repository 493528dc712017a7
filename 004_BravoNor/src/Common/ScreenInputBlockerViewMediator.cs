/*
 * Forwards each boolean dispatched on EnableScreenInputBlockerSignal to the view's SetEnabled. The
 * listener is added in OnRegister and removed in OnRemove, so a mediator that has been removed no
 * longer drives its view.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace BravoNor.Common
{
	public class EnableScreenInputBlockerSignal : Signal<bool>
	{
	}

	public class ScreenInputBlockerViewMediator : Mediator
	{
		[Inject] public ScreenInputBlockerView View { private get; set; }
		[Inject] public EnableScreenInputBlockerSignal EnableScreenInputBlockerSignal { private get; set; }

		public override void OnRegister()
		{
			EnableScreenInputBlockerSignal.AddListener(HandleEnableScreenInputBlockerSignal);
		}

		public override void OnRemove()
		{
			EnableScreenInputBlockerSignal.RemoveListener(HandleEnableScreenInputBlockerSignal);
		}

		private void HandleEnableScreenInputBlockerSignal(bool enable)
		{
			View.SetEnabled(enable);
		}
	}
}
