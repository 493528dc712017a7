/*
 * Mediator that shows the fatal error view when the out-of-disk signal fires. It adds the listener
 * on register and removes it on remove, so a removed view gets no later dispatches.
 */
using strange.extensions.mediation.impl;
using BravoNor.Application;

namespace BravoNor.SplashScreen
{	
	public class FatalErrorViewMediator : Mediator
	{
		[Inject] public FatalErrorView View { private get; set; }

		[Inject] public FatalOutOfDiskErrorSignal FatalOutOfDiskErrorSignal { private get; set;}
		
		public override void OnRegister()
		{
			FatalOutOfDiskErrorSignal.AddListener(ShowScreen);
		}

		public override void OnRemove()
		{
			FatalOutOfDiskErrorSignal.RemoveListener(ShowScreen);
		}

		public void ShowScreen()
		{
			View.Show();
		}
	}
}
