using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using BravoNor.Multiplayer.Networking;
using LanroNix.Utilities;

namespace LanroNix.DraperClient
{
	/// <summary>
	/// The ads client: asks the ads server for the ads of a placement, keeps one loaded for the
	/// next Show, and tells every step through AdEvents. The server answers
	/// {"ads":[{"id","payload","viewTrackUrl","clickTrackUrl","installTrackUrl"}]}.
	/// </summary>
	public class DraperBase
	{
		public enum DraperAdEventType
		{
			REQUEST,
			REQUESTED,
			LOADED,
			SHOW,
			DISPLAYED,
			CLICK,
			CLOSE,
			DISPLAY_FAILED,
			LEFTAPPLICATION
		}

		public class DraperAdEvent
		{
			public DraperAdEventType EventType;
			public string Placement;
			public string AdId;
			public TimeSpan TimeSinceRequested;
		}

		/// <summary>
		/// Nothing is raised while no handler is attached.
		/// </summary>
		public event Action<DraperAdEvent> AdEvents;

		private readonly string UrlScheme;
		private readonly string Server;
		private readonly string Product;
		private readonly string Platform;
		private readonly string Language;
		private readonly IHttp Http;
		private readonly ITimer Timer;
		private readonly List<IAdProvider> Providers = new List<IAdProvider>();

		private DraperNativeUnityAd LoadedAd;
		private string LoadedPlacement;
		private string LoadedAdId;
		/// <summary>
		/// Time of the last Load. Every event except REQUEST and REQUESTED measures its elapsed
		/// time from here.
		/// </summary>
		private DateTime LoadRequestedAt;

		public DraperBase(string urlScheme, string server, string product, string platform, string language, IHttp http, ITimer timer, string unused)
		{
			UrlScheme = urlScheme;
			Server = server;
			Product = product;
			Platform = platform;
			Language = language;
			Http = http;
			Timer = timer;
		}

		public void AddProvider(IAdProvider provider)
		{
			Providers.Add(provider);
		}

		/// <summary>
		/// The ads of the placement, in the server's order; none when the server cannot be reached.
		/// </summary>
		public void GetAds(string placementName, Dictionary<string, string> attributes, Action<Queue<DraperNativeUnityAd>> onCompletion)
		{
			Request(placementName, attributes, (ads, ids) => onCompletion(ads));
		}

		/// <summary>
		/// Keeps the placement's first ad for Show; false when there is none or the answer took
		/// longer than the timeout.
		/// </summary>
		public void Load(string placementName, Dictionary<string, string> attributes, Action<bool> hasLoadedCallback, int timeoutSeconds)
		{
			// Cleared at once, so a Show before the answer fails instead of showing the previous
			// ad.
			LoadedAd = null;
			LoadRequestedAt = DateTime.UtcNow;
			if (Timer != null)
			{
				Timer.Start(timeoutSeconds);
			}
			Request(placementName, attributes, (ads, ids) =>
			{
				// An answer after the timeout is dropped even if it holds ads. With no timer, only
				// the ad count decides.
				bool loaded = ads.Count > 0 && (Timer == null || !Timer.TimeoutExceeded());
				if (loaded)
				{
					// The first ad is peeked and the queue is then dropped. Its id is ids[0]
					// because ads and ids are filled in step.
					LoadedAd = ads.Peek();
					LoadedAdId = ids[0];
					LoadedPlacement = placementName;
					RaiseEvent(DraperAdEventType.LOADED, placementName, LoadedAdId);
				}
				hasLoadedCallback(loaded);
			});
		}

		/// <summary>
		/// Shows the loaded ad (its view is tracked) and closes it; without one the show fails.
		/// </summary>
		public void Show(ShowCompletedDelegate showCompletedDelegate)
		{
			DraperNativeUnityAd ad = LoadedAd;
			// Cleared before use, so each loaded ad is shown at most once.
			LoadedAd = null;
			if (ad == null)
			{
				// The placement is the one from the last successful load, or null if there was
				// none.
				RaiseEvent(DraperAdEventType.DISPLAY_FAILED, LoadedPlacement, null);
				showCompletedDelegate(false);
				return;
			}
			RaiseEvent(DraperAdEventType.SHOW, LoadedPlacement, LoadedAdId);
			ad.TrackView();
			RaiseEvent(DraperAdEventType.DISPLAYED, LoadedPlacement, LoadedAdId);
			RaiseEvent(DraperAdEventType.CLOSE, LoadedPlacement, LoadedAdId);
			showCompletedDelegate(false);
		}

		private void Request(string placementName, Dictionary<string, string> attributes, Action<Queue<DraperNativeUnityAd>, List<string>> onAnswer)
		{
			RaiseEvent(DraperAdEventType.REQUEST, placementName, null);
			DateTime requestedAt = DateTime.UtcNow;
			Http.Get(BuildUrl(placementName, attributes), (status, body) =>
			{
				Queue<DraperNativeUnityAd> ads = new Queue<DraperNativeUnityAd>();
				List<string> ids = new List<string>();
				// Any status other than 200, or a body that is not a JSON object, gives an empty
				// queue rather than an error.
				Hashtable answer = status == 200 ? JSON.JsonDecode(body) as Hashtable : null;
				ArrayList items = answer != null ? answer["ads"] as ArrayList : null;
				if (items != null)
				{
					foreach (object item in items)
					{
						Hashtable ad = item as Hashtable;
						if (ad == null)
						{
							// Entries that are not objects are skipped and get no id, which keeps
							// ads and ids the same length.
							continue;
						}
						// A missing payload becomes an empty JSON object; missing tracking
						// addresses stay null.
						ads.Enqueue(new DraperNativeUnityAd(Http, ad["payload"] as string ?? "{}", ad["viewTrackUrl"] as string,
							ad["clickTrackUrl"] as string, FindAppStoreView(), ad["installTrackUrl"] as string));
						ids.Add(ad["id"] as string);
					}
				}
				// REQUESTED carries this request's own round trip, not the time since Load: sent
				// at 10.0 s and answered at 10.4 s gives 0.4 s.
				RaiseEvent(DraperAdEventType.REQUESTED, placementName, ids.Count > 0 ? ids[0] : null, DateTime.UtcNow - requestedAt);
				onAnswer(ads, ids);
			});
		}

		private string BuildUrl(string placementName, Dictionary<string, string> attributes)
		{
			StringBuilder url = new StringBuilder();
			// Builds scheme+server/ads/product/platform/placement?lang=language&key=value...,
			// escaping each part and turning a null part into empty text. Scheme and server are
			// joined unescaped with no separator, so the scheme must carry its own "://".
			url.Append(UrlScheme).Append(Server).Append("/ads/").Append(Uri.EscapeDataString(Product ?? string.Empty))
				.Append('/').Append(Uri.EscapeDataString(Platform ?? string.Empty)).Append('/').Append(Uri.EscapeDataString(placementName ?? string.Empty))
				.Append("?lang=").Append(Uri.EscapeDataString(Language ?? string.Empty));
			if (attributes != null)
			{
				foreach (KeyValuePair<string, string> attribute in attributes)
				{
					url.Append('&').Append(Uri.EscapeDataString(attribute.Key)).Append('=').Append(Uri.EscapeDataString(attribute.Value ?? string.Empty));
				}
			}
			return url.ToString();
		}

		private IAppStoreView FindAppStoreView()
		{
			// The first provider that is also an app store view is used; the result is null when
			// there is none.
			foreach (IAdProvider provider in Providers)
			{
				IAppStoreView view = provider as IAppStoreView;
				if (view != null)
				{
					return view;
				}
			}
			return null;
		}

		private void RaiseEvent(DraperAdEventType type, string placement, string adId, TimeSpan timeSinceRequested = default(TimeSpan))
		{
			if (AdEvents != null)
			{
				// Events passed no time get the time since the last Load. Load at 0 s and CLOSE at
				// 5 s reports 5 s.
				if (type != DraperAdEventType.REQUEST && type != DraperAdEventType.REQUESTED)
				{
					timeSinceRequested = DateTime.UtcNow - LoadRequestedAt;
				}
				AdEvents(new DraperAdEvent { EventType = type, Placement = placement, AdId = adId, TimeSinceRequested = timeSinceRequested });
			}
		}
	}
}
