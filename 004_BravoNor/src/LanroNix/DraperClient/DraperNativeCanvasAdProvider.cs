using System.Collections;
using UnityEngine;

namespace LanroNix.DraperClient
{
	/// <summary>
	/// Serves the native ads that are drawn on the game's canvas. Off device there is no canvas
	/// to draw on, so no ad is shown. A tapped ad's action goes to HandleAction, which the game may
	/// replace to take over its own actions; by default the action's address is opened when the
	/// ad left it to the app.
	/// </summary>
	public class DraperNativeCanvasAdProvider : MonoBehaviour, IAdProvider
	{
		public delegate void HandleActionDelegate(Hashtable payload, bool actionNeedsHandling);

		private const string ACTION_PAYLOAD_KEY = "action";

		private HandleActionDelegate ActionHandler;

		public HandleActionDelegate HandleAction
		{
			get { return ActionHandler ?? OpenActionUrl; }
			set { ActionHandler = value; }
		}

		private void OpenActionUrl(Hashtable payload, bool actionNeedsHandling)
		{
			string url = payload[ACTION_PAYLOAD_KEY] as string;
			if (actionNeedsHandling && !string.IsNullOrEmpty(url))
			{
				UnityEngine.Application.OpenURL(url);
			}
		}
	}
}
