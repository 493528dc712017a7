/*
 * A poolable record of one asset bundle request. It holds the URL, the bundle name and the loaded
 * bundle, plus signals for success and failure.
 */
using UnityEngine;
using System.IO;
using System;
using BravoNor.Engine;
using strange.extensions.signal.impl;

namespace BravoNor.Common
{
	public class AssetRequest : Poolable
	{
		public readonly Signal<AssetRequest> SuccessSignal = new Signal<AssetRequest>();
		public readonly Signal<AssetRequest> ErrorSignal = new Signal<AssetRequest>();
		public AssetBundle AssetBundle;
		
		public string Url { get; private set; }
		public string BundleName { get; private set; }
		public string Error { get; set; }

		public virtual void HandleReturnToPool(InstanceManager instanceManager)
		{
			// Fields are reset to empty strings rather than null.
			Url = String.Empty;
			BundleName = String.Empty;
			Error = String.Empty;
			AssetBundle = null;
		}

		public void SetUrl(string url)
		{
			Url = url;
			// Keeps only the last path segment, for example "bundles/ui/shop_main" gives
			// "shop_main".
			BundleName = Path.GetFileName(url);
		}
	}
}
