/*
 * Builds raw-asset URLs by appending a file name to the configured server endpoint followed by
 * "/raw/". PostConstruct must run before CreateUriForRawAsset, because EndpointUri is null until
 * then.
 */
using System;
using BravoNor.Common;
using UnityEngine;

namespace BravoNor.Application
{
	public class GatsHttpRawAssetUriCreator : HttpRawAssetUriCreator 
	{
		[Inject] 
		public AssetBundleDownloadManagerConfigurationProviderInterface ConfigurationProvider { private get; set; }

		private const string RAW_RELATIVE_PATH = "/raw/";
		
		private Uri EndpointUri;
		
		[PostConstruct]
		public void PostConstruct()
		{
			EndpointUri = new Uri(ConfigurationProvider.GetServerEndpointUri() + RAW_RELATIVE_PATH);
		}
		
		public string CreateUriForRawAsset(string filename)
		{
			// The file name is appended to the endpoint's string form as given, with no escaping
			// or separator handling.
			return EndpointUri + filename;
		}
	}
}
