/*
 * Registers each message view with FTUEMessageTracker while it is live. It removes the view on
 * teardown and reports visibility as the view not being in its hidden animator state.
 */
using strange.extensions.mediation.impl;

namespace BravoNor.Game
{
	public class FTUEMessageViewComponentMediator : Mediator
	{
		[Inject]
		public FTUEMessageViewComponent View {private get; set;}

		[Inject]
		public FTUEMessageTracker FTUEMessageTracker { private get; set; }

		public override void OnRegister()
		{
			base.OnRegister ();
			// Tracking starts only after base registration, and OnRemove stops it before base
			// removal, so the tracker never holds a mediator outside its registered lifetime.
			FTUEMessageTracker.Track (this);
		}

		public override void OnRemove()
		{
			FTUEMessageTracker.StopTracking (this);
			base.OnRemove ();
		}

		public bool IsVisible()
		{
			return !View.IsHidden ();
		}
	}
}
