/*
 * Routes native-ad actions. A payload whose action string reads type, separator, argument is
 * dispatched as a purchase, screen or rate-us signal, and everything else goes to DefaultHandler,
 * which must be assigned before any action falls through to it.
 */
using System;
using System.Collections;
using LanroNix.DraperClient;

namespace BravoNor.Draper
{
	public class HeroesNativeAdProviderActionDelegatee
	{
		[Inject] public StartOneClickPurchaseSignal StartOneClickPurchaseSignal { private get; set; }
		[Inject] public ShowScreenSignal ShowScreenSignal { private get; set; }
		[Inject] public RateUsAdClickedSignal RateUsAdClickedSignal { private get; set; }

		public DraperNativeCanvasAdProvider.HandleActionDelegate DefaultHandler { private get; set; }

		private const string ACTION_TYPE_SEPARATOR = ":";

		private const string ACTION_PAYLOAD_KEY = "action";

		private const string PURCHASE_ACTION_TYPE = "Purchase";
		private const string OPEN_SCREEN_ACTION_TYPE = "OpenScreen";
		private const string RATE_US_ACTION_TYPE = "Rate";

		public void HandleAction(Hashtable payload, bool actionNeedsHandling)
		{

			if (payload.Contains(ACTION_PAYLOAD_KEY))
			{
				// A non-string value becomes empty, which has no separator and falls through to
				// DefaultHandler.
				string action = payload[ACTION_PAYLOAD_KEY] as string ?? String.Empty;
				int separatorIndex = action.IndexOf(ACTION_TYPE_SEPARATOR, StringComparison.InvariantCulture);
				// A separator at index 0, or none at all, sends the payload to DefaultHandler.
				// Example: "Purchase:pack1" gives type "Purchase" and argument "pack1"; only the
				// first separator splits.
				if (separatorIndex > 0)
				{
					string actionType = action.Substring(0, separatorIndex);
					string actionArg = action.Substring(separatorIndex + ACTION_TYPE_SEPARATOR.Length);
					HandleCustomAction(actionNeedsHandling, actionType, actionArg, payload);
					return;
				}
			}

			DefaultHandler(payload, actionNeedsHandling);
		}

		private void HandleCustomAction(bool actionNeedsHandling,
		                                string actionType,
		                                string actionArg,
		                                Hashtable payload)
		{
			switch (actionType)
			{
				// Purchases start only when the action needs handling, and they never reach
				// DefaultHandler.
				case PURCHASE_ACTION_TYPE:
					if (actionNeedsHandling)
					{
						StartOneClickPurchaseSignal.Dispatch(actionArg);
					}
					break;

				case OPEN_SCREEN_ACTION_TYPE:
					ShowScreenSignal.Dispatch(actionArg);
					break;

				case RATE_US_ACTION_TYPE:
					if (actionNeedsHandling)
					{
						RateUsAdClickedSignal.Dispatch();
					}

					// Rewrites the caller's Hashtable so DefaultHandler sees just the argument as
					// the action.
					payload[ACTION_PAYLOAD_KEY] = actionArg;
					DefaultHandler(payload, actionNeedsHandling);
					break;

				default:
					DefaultHandler(payload, actionNeedsHandling);
					break;
			}
		}
	}
}
