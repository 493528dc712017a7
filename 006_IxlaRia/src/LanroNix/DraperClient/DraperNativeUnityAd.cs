/*
 * Holds one ad's JSON payload and tracking URLs, loads its image asset in a coroutine, and on
 * action records click and install tracking before opening the store view.
 */
using System;
using UnityEngine;
using BravoNor.Multiplayer.Networking;
using LanroNix.DraperClient;
using LanroNix.Utilities;
using System.Collections;

namespace LanroNix.DraperClient
{
	public class DraperNativeUnityAd : TrackAd
	{
		private AdImage adImage;
		private string payload;
		private IAppStoreView appStoreView;
		private bool isLoaded;

		public DraperNativeUnityAd (IHttp Http, string Payload, string viewTrackUrl, string clickTrackUrl, IAppStoreView appStoreView, String installTrackUrl)
		{
			this.clickTrackUrl = clickTrackUrl;
			this.viewTrackUrl = viewTrackUrl;
			http = Http;
			adImage = new AdImage ();
			payload = Payload;
			this.appStoreView = appStoreView;
			this.installTrackUrl = installTrackUrl;
		}

		public bool HandleAction ()
		{
			TrackClick ();
			TrackInstall ();
			// Returns true only when ShowProduct returns false.
			return !appStoreView.ShowProduct ();
		}

		public string GetPayload ()
		{
			return payload;
		}

		public Hashtable GetHashtablePayload ()
		{
			// The payload is parsed again on every call; if the decoded value is not a JSON
			// object, this yields null.
			return JSON.JsonDecode (payload) as Hashtable;
		}

		public void Release ()
		{
			UnityEngine.Object.Destroy (adImage.GetTexture ());
		}

		public Texture2D GetTexture ()
		{
			return adImage.GetTexture ();
		}

		public IEnumerator LoadCoroutine (Action<DraperNativeUnityAd> loadCallback)
		{
			Debug.Log("Payload:"+payload);
			// A substring check on the raw JSON decides whether to preload the store product
			// before the image.
			if (payload.Contains ("app_store_view_item_id")) {
				appStoreView.LoadProduct (GetHashtablePayload () ["app_store_view_item_id"] as string);
			}
			yield return adImage.Load(GetHashtablePayload()["asset"] as string);
			// IsLoaded takes the image load result, and the callback runs even when the load
			// failed.
			isLoaded = adImage.IsLoaded();
			loadCallback.Invoke (this);
		}
		public override bool IsLoaded
		{
			get
			{
				return isLoaded;
			}
		}
	}

}
