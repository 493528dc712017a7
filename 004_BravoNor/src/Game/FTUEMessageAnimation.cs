/*
 * Shows a tutorial message view as a queued effect animation and completes only after the message
 * is dismissed and hidden. On start it builds the view from the config, listens on the dismisser,
 * records the view's funnel telemetry event unless it is the no-event value, and shows the view
 * with the config's delay if set. Dismissal stops listening, cancels any pending delay and hides
 * the view; completion destroys the view's game object and dispatches the complete signal.
 */
using BravoNor.CopernicusEvents;
using BravoNor.Core.Data;
using BravoNor.Editor;
using BravoNor.Progression;
using UnityEngine;

namespace BravoNor.Game
{
	public class FTUEMessageAnimation : EffectAnimation
	{
		[Inject]
		public FTUEMessageViewFactory ViewFactory { private get; set; }
		[Inject]
		public ObjectLifecycleManager DestroyerOfObjects { private get; set; }
		[Inject]
		public FunnelProgressTracker FunnelProgressTracker { private get; set; }

		public MessageEventConfig Config;
		public GameEventDismisser Dismisser;

		private FTUEMessageView View;
		private bool IsComplete;

		public override bool IsCompleted()
		{
			return IsComplete;
		}

		public override bool CanYield()
		{
			return !Config.MustTapThrough;
		}

		protected override void OnStarted()
		{
			View = ViewFactory.CreateView(Config);

			SetupInputHandler();

			StartAnimation();
		}

		private void StartAnimation()
		{
			if (View.TelemetryEvent != CopernicusFunnelEventsVersionThree.NoEventsCompleted)
			{
				FunnelProgressTracker.CompleteEvent(View.TelemetryEvent);
			}
			ShowView();
		}

		private void ShowView()
		{
			if (HasDelay())
			{
				View.Show(Config.Delay);
			}
			else
			{
				View.Show();
			}
		}

		private bool HasDelay()
		{
			// Approximately treats a delay such as 0.000001 as zero, so such a message shows at
			// once.
			return !Mathf.Approximately(Config.Delay, 0f);
		}

		private void SetupInputHandler()
		{
			Dismisser.DismissSignal.AddListener(HandleDismissal);
			Dismisser.StartWaitingForDismissal();
		}

		private void HandleDismissal()
		{
			Dismisser.DismissSignal.RemoveListener(HandleDismissal);
			Dismisser.StopWaitingForDismissal();
			View.CancelDelay();
			HideView();
		}

		private void HideView()
		{
			// Already hidden: completes directly instead of waiting on the view's complete signal.
			if (View.IsHidden())
			{
				HandleViewComplete();
			}
			else
			{
				View.GetCompleteSignal().AddListener(HandleViewComplete);
				View.Hide();
			}
		}

		private void HandleViewComplete()
		{
			IsComplete = true;
			View.GetCompleteSignal().RemoveListener(HandleViewComplete);
			DestroyerOfObjects.Destroy(View.GetGameObject());
			CompleteSignal.Dispatch(this);
		}
	}
}
