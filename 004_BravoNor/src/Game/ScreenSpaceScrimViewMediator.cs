/*
 * Bridges the scrim view and application signals. View cutout clicks are re-dispatched as
 * ScrimHoleObjectClickedSignal, and ScrimHoleClickObjectSignal makes the view press its cutout
 * button. OnRemove detaches both links so a removed view is no longer called.
 */
using BravoNor.Common;
using strange.extensions.mediation.impl;

namespace BravoNor.Game
{
	public class ScreenSpaceScrimViewMediator : Mediator
	{
		[Inject]
		public ScreenSpaceScrimView View { private get; set; }
		[Inject]
		public ScrimHoleObjectClickedSignal ScrimHoleObjectClickedSignal { private get; set; }
		[Inject]
		public ScrimHoleClickObjectSignal ScrimHoleClickObjectSignal { private get; set; }
		
		public override void OnRegister()
		{
			View.CutoutObjectClickedSignal.AddListener(ScrimHoleObjectClickedSignal.Dispatch);
			ScrimHoleClickObjectSignal.AddListener(View.ClickOnCutoutObject);
		}

		public override void OnRemove()
		{
			View.CutoutObjectClickedSignal.RemoveListener(ScrimHoleObjectClickedSignal.Dispatch);
			ScrimHoleClickObjectSignal.RemoveListener(View.ClickOnCutoutObject);
		}
	}
}
