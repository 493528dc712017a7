/*
 * Abstract mediator that subscribes HandleDone to the view's DoneSignal on register and
 * unsubscribes it on remove; subclasses supply the view and the done behavior.
 */
using strange.extensions.mediation.impl;

namespace BravoNor.Common
{
	public abstract class NarrativeScreenViewMediator : Mediator
	{
		public override void OnRegister()
		{
			GetView().DoneSignal.AddListener( HandleDone );
			base.OnRegister();
		}

		public override void OnRemove()
		{
			GetView().DoneSignal.RemoveListener( HandleDone );
			base.OnRemove();
		}

		protected abstract void HandleDone();

		protected abstract NarrativeScreenView GetView();
	}
}
